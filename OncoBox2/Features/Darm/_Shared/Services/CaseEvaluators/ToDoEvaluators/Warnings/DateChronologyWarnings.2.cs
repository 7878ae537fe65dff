/*
 * Flags date-order conflicts between tumour conferences and treatments within one case. Evaluate
 * runs four independent checks in a fixed order. Each check reads the XML case and only appends
 * Warning entries to caseOverview.Problems, and no state is kept between calls. Three checks use
 * the earliest "praeth" conference that has a parsable date. They flag every systemic therapy
 * start, every radiotherapy start and, for two case categories, every operation that falls on an
 * earlier calendar day. The fourth check compares the earliest operation with the earliest dated
 * "postop" conference.
 */
using OncoBox2.Extensions;
using OncoBox2.Features.Darm._Shared.Models;
using OncoBox2.Xml.Darm;
using System;
using System.Linq;

namespace OncoBox2.Features.Darm._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class DateChronologyWarnings: ICaseEvaluator
    {
        /// <summary>
        /// Fixed at 30 for every case; nothing in this class reads it.
        /// </summary>
        public int Priority => 30;

        /// <summary>
        /// The call order sets the order of warnings in Problems: systemic therapy, operations
        /// against the "praeth" conference, the "postop" check, then radiotherapy. Each check
        /// returns early on its own, so a missing conference silences only the checks that need it.
        /// </summary>
        public void Evaluate(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            CheckDateSystemicherapyAndTumourkonfPrae(caseOverview, xmlCase);
            CheckDateOperationAndTumourkonfPrae(caseOverview, xmlCase);
            CheckDateOperationAndTumourkonfPostop(caseOverview, xmlCase);
            CheckDateRadiotherapyAndTumourkonfPrae(caseOverview, xmlCase);
        }

        /// <summary>
        /// Warns for each systemic therapy whose start lies on a calendar day before the earliest
        /// dated "praeth" conference.
        /// </summary>
        private void CheckDateSystemicherapyAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            string fieldNames;
            DateTime? datumTumorkonferenz;
            // Conferences whose date FromXmlDate cannot turn into a value are dropped before
            // sorting, so the chosen one carries a date. OrderBy is stable, so among conferences
            // on the same date the first in array order is taken.
            var prae = xmlCase.Tumorkonferenz
            .Where(t => t.Tumorkonferenz_Typ == "praeth" && t.Tumorkonferenz_Datum.FromXmlDate().HasValue)
            .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
            .FirstOrDefault();

            // With no dated "praeth" conference there is nothing to compare against, so no therapy
            // is checked.
            if (prae is null)
            {
                return;
            }

            datumTumorkonferenz = prae.Tumorkonferenz_Datum.FromXmlDate();

            for (int i = 0; i < xmlCase.Systemtherapie.Length; i++)
            {
                var datumBeginnSystemtherapie = xmlCase.Systemtherapie[i].Systemtherapie_Beginn.FromXmlDate();
                fieldNames = "Beginndatum Systemtherapie; Datum Tumorkonferenz";
                var comment = "Das Datum der präth. Tumorkonferenz liegt nach " +
                                    "dem Beginndatum der Systemtherapie.";
                // A therapy without a parsable start date is skipped but still counted in i, so
                // the number in the message stays the 1-based array position.
                if (datumBeginnSystemtherapie.HasValue && datumTumorkonferenz.HasValue)
                {
                    // Comparing .Date ignores the time of day, so a start on the conference day
                    // passes and a start one day earlier is flagged. For example, with the
                    // conference on 2021-03-10 and the second therapy starting 2021-03-09, the
                    // warning ends in "(2)". XmlValues then lists the start date first and the
                    // conference date second.
                    if (datumBeginnSystemtherapie.Value.Date < datumTumorkonferenz.Value.Date)
                    {
                        caseOverview.Problems.Add(new CaseProblem
                        {
                            ProblemType = ProblemType.Warning,
                            FieldNames = fieldNames,
                            Comments = comment + $" ({i + 1})",
                            XmlValues = $"{datumBeginnSystemtherapie.AsXmlDate()}; {datumTumorkonferenz.AsXmlDate()}"
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Compares every operation date with the earliest dated "praeth" conference, but only when
        /// the case category is TumorkonferenzVorOP or TumorkonferenzNachOP; for any other category
        /// the method adds nothing.
        /// </summary>
        private static void CheckDateOperationAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            string fieldNames;
            DateTime? datumTumorkonferenz;
            if (caseOverview.CaseCategory == DarmCaseCategory.TumorkonferenzVorOP
                || caseOverview.CaseCategory == DarmCaseCategory.TumorkonferenzNachOP)
            {
                var prae = xmlCase.Tumorkonferenz
                .Where(t => t.Tumorkonferenz_Typ == "praeth" && t.Tumorkonferenz_Datum.FromXmlDate().HasValue)
                .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
                .FirstOrDefault();

                if (prae is null)
                {
                    return;
                }

                datumTumorkonferenz = prae.Tumorkonferenz_Datum.FromXmlDate();

                // Each operation is judged on its own, so several early operations give several
                // warnings. Each warning is tagged with the operation's 1-based position in the
                // Operation array.
                for (int i = 0; i < xmlCase.Operation.Length; i++)
                {
                    var datumOp = xmlCase.Operation[i].OP_Datum.FromXmlDate();
                    var opDatum = xmlCase.Operation[i].OP_Datum;
                    fieldNames = "Datum Operation; Datum Tumorkonferenz";
                    var comment = "Das Datum der präth. Tumorkonferenz liegt nach " +
                                        "dem Datum der Operation.";
                    if (datumOp.HasValue && datumTumorkonferenz.HasValue)
                    {
                        // Only a strictly earlier calendar day triggers the warning; an operation
                        // on the conference day passes.
                        if (datumOp.Value.Date < datumTumorkonferenz.Value.Date)
                        {
                            caseOverview.Problems.Add(new CaseProblem
                            {
                                ProblemType = ProblemType.Warning,
                                FieldNames = fieldNames,
                                Comments = comment + $" ({i + 1})",
                                XmlValues = $"{datumOp.AsXmlDate()}; {datumTumorkonferenz.AsXmlDate()}"
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds at most one warning, not one per operation: it fires when the earliest operation
        /// falls on a later calendar day than the earliest dated "postop" conference.
        /// </summary>
        private static void CheckDateOperationAndTumourkonfPostop(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            var postop = xmlCase.Tumorkonferenz
                .Where(t => t.Tumorkonferenz_Typ == "postop" && t.Tumorkonferenz_Datum.FromXmlDate().HasValue)
                .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
                .FirstOrDefault();

            if (postop is null)
            {
                return;
            }

            var datumTumorkonferenz = postop.Tumorkonferenz_Datum.FromXmlDate();

            // Sorting by parsed date and taking the first element gives the earliest operation.
            // With no operations, earlistOp is null and the null-conditional leaves datumOPfirst
            // empty, so no warning follows.
            var earlistOp = xmlCase.Operation
            .OrderBy(o => o.OP_Datum.FromXmlDate()).FirstOrDefault();

            var datumOPfirst = earlistOp?.OP_Datum.FromXmlDate();

            var fieldNames = "Datum Operation der ersten chronologischen OP; Datum Tumorkonferenz";
            var comment = "Das Datum der postop. Tumorkonferenz liegt vor " +
                                "dem Datum der Operation.";
            if (datumOPfirst.HasValue && datumTumorkonferenz.HasValue)
            {
                // For example, a first operation on 2021-05-12 and a "postop" conference on
                // 2021-05-11 give one warning, while equal days pass. The message carries no
                // position suffix because only one pair is compared.
                if (datumOPfirst.Value.Date > datumTumorkonferenz.Value.Date)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = fieldNames,
                        Comments = comment ?? "",
                        XmlValues = $"{datumOPfirst.AsXmlDate()}; {datumTumorkonferenz.AsXmlDate()}"
                    });
                }
            }
        }
        /// <summary>
        /// Applies the systemic therapy rule to each radiotherapy start. A start on a calendar day
        /// before the earliest dated "praeth" conference adds a warning numbered by its 1-based
        /// index in Strahlentherapie.
        /// </summary>
        private void CheckDateRadiotherapyAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxDarmPatientFall xmlCase)
        {
            string fieldNames;
            DateTime? datumTumorkonferenz;
            var prae = xmlCase.Tumorkonferenz
            .Where(t => t.Tumorkonferenz_Typ == "praeth" && t.Tumorkonferenz_Datum.FromXmlDate().HasValue)
            .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
            .FirstOrDefault();

            if (prae is null)
            {
                return;
            }

            datumTumorkonferenz = prae.Tumorkonferenz_Datum.FromXmlDate();

            // Entries with an unparsable start are skipped but keep their index, so later warnings
            // still show their true array position.
            for (int i = 0; i < xmlCase.Strahlentherapie.Length; i++)
            {
                var datumBeginnStrahlentherapie = xmlCase.Strahlentherapie[i].Strahlentherapie_Beginn.FromXmlDate();
                fieldNames = "Beginndatum Strahlentherapie; Datum Tumorkonferenz";
                var comment = "Das Datum der präth. Tumorkonferenz liegt nach " +
                                    "dem Beginndatum der Strahlentherapie.";
                if (datumBeginnStrahlentherapie.HasValue && datumTumorkonferenz.HasValue)
                {
                    if (datumBeginnStrahlentherapie.Value.Date < datumTumorkonferenz.Value.Date)
                    {
                        caseOverview.Problems.Add(new CaseProblem
                        {
                            ProblemType = ProblemType.Warning,
                            FieldNames = fieldNames,
                            Comments = comment + $" ({i + 1})",
                            XmlValues = $"{datumBeginnStrahlentherapie.AsXmlDate()}; {datumTumorkonferenz.AsXmlDate()}"
                        });
                    }
                }
            }
        }
    }
}
