/*
 * Compares treatment dates with tumour-board dates and adds a warning to the case overview for
 * each pair in the wrong order. Three checks take the earliest dated pre-therapy ("praeth")
 * conference. They flag every systemic therapy start, operation date or radiotherapy start that
 * falls on an earlier day, and the operation check runs only for the ONN and ONV categories. A
 * fourth check flags the earliest dated operation when it falls on a later day than the earliest
 * dated post-operative ("postop") conference. Entries whose dates FromXmlDate cannot read are
 * skipped, and a case without a dated conference of the needed type gets no warning from that
 * check.
 */
using System.Linq;
using OncoBox2.Core;
using OncoBox2.Extensions;
using OncoBox2.Features.Brust._Shared.Models;
using OncoBox2.Xml;
using OncoBox2.Xml.Brust;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.ToDoEvaluators.Warnings
{
    public class DateChronologyWarnings : ICaseEvaluator
    {
        /// <summary>
        /// Priority 30 places this evaluator after those with 0 and 20 in the ascending run order.
        /// </summary>
        public int Priority => 30;

        /// <summary>
        /// The four checks are independent: each reads the XML case afresh and only appends to
        /// Problems, so their order only sets the order of the warnings in the list.
        /// </summary>
        public void Evaluate(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            CheckDateSystemicherapyAndTumourkonfPrae(caseOverview, xmlCase);
            CheckDateOperationAndTumourkonfPrae(caseOverview, xmlCase);
            CheckDateOperationAndTumourkonfPostop(caseOverview, xmlCase);
            CheckDateRadiotherapyAndTumourkonfPrae(caseOverview, xmlCase);
        }

        private void CheckDateSystemicherapyAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // Filtering out unreadable dates before sorting keeps null from sorting to the front,
            // so FirstOrDefault yields the earliest readable pre-therapy conference, or null when
            // there is none.
            var xmlPraethTumorboard = xmlCase.Tumorkonferenz
                .Where(t => 
                    t.Tumorkonferenz_Typ == "praeth" &&
                    t.Tumorkonferenz_Datum.FromXmlDate() != null
                )
                .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
                .FirstOrDefault();

            if (xmlPraethTumorboard == null)
            {
                return;
            }
            var xmlPraethTumorkonferenzDatum = xmlPraethTumorboard.Tumorkonferenz_Datum.FromXmlDate();

            // The array keeps one slot per therapy entry, with null where the start date is
            // unreadable, so i matches the entry's position and the "(i + 1)" suffix numbers
            // entries from 1.
            var xmlSystemtherapieDaten = xmlCase.Systemtherapie.Select(xst => xst.Systemtherapie_Beginn.FromXmlDate()).ToArray();
            for (var i = 0; i < xmlSystemtherapieDaten.Length; i++)
            {
                var xmlSystemtherapieDatum = xmlSystemtherapieDaten[i];
                var xmlFieldNames = "Beginndatum Systemtherapie; Datum Tumorkonferenz";
                var xmlProblemComment = "Das Datum der präth. Tumorkonferenz liegt nach dem Beginndatum der Systemtherapie.";
                if (xmlSystemtherapieDatum != null && xmlPraethTumorkonferenzDatum is not null)
                {
                    // Both sides are cut to the day, so a start on the conference day passes and
                    // only a start on an earlier day is flagged. Example: if the second entry
                    // starts one day before the conference, the warning comment ends in "(2)".
                    if (xmlSystemtherapieDatum!.Value.Date < xmlPraethTumorkonferenzDatum!.Value.Date)
                    {
                        caseOverview.Problems.Add(new CaseProblem
                        {
                            ProblemType = ProblemType.Warning,
                            FieldNames = xmlFieldNames,
                            Comments = $"{xmlProblemComment} ({i + 1})",
                            XmlValues = xmlSystemtherapieDatum.AsXmlDate() + "; " + xmlPraethTumorkonferenzDatum.AsXmlDate()
                        });
                    }
                }
            }
        }

        private static void CheckDateOperationAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            // This check runs only for the operated (treated) primary cases; other categories never
            // get this warning.
            if (caseOverview.CaseCategory is BrustCaseCategory.ONN or BrustCaseCategory.ONV)
            {
                var xmlPraethTumorboard = xmlCase.Tumorkonferenz
                    .Where(t => 
                        t.Tumorkonferenz_Typ == "praeth" &&
                        t.Tumorkonferenz_Datum.FromXmlDate() != null
                    )
                    .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
                    .FirstOrDefault();

                if (xmlPraethTumorboard == null)
                {
                    return;
                }
                var xmlPraethTumorkonferenzDatum = xmlPraethTumorboard.Tumorkonferenz_Datum.FromXmlDate();

                // Operations are numbered in their XML order, not by date, so the "(n)" suffix
                // points at the n-th operation element.
                var xmlOperationDaten = xmlCase.Operation.Select(xst => xst.OP_Datum.FromXmlDate()).ToArray();
                for (var i = 0; i < xmlOperationDaten.Length; i++)
                {
                    var xmlOperationDatum = xmlOperationDaten[i];
                    var xmlFieldNames = "Datum Operation; Datum Tumorkonferenz";
                    var xmlProblemComment = "Das Datum der präth. Tumorkonferenz liegt nach dem Datum der Operation.";
                    if (xmlOperationDatum != null && xmlPraethTumorkonferenzDatum is not null)
                    {
                        if (xmlOperationDatum!.Value.Date < xmlPraethTumorkonferenzDatum!.Value.Date)
                        {
                            // XmlValues lists the operation date, then the conference date,
                            // separated by "; ", in the same order as FieldNames.
                            caseOverview.Problems.Add(new CaseProblem
                            {
                                ProblemType = ProblemType.Warning,
                                FieldNames = xmlFieldNames,
                                Comments = $"{xmlProblemComment} ({i + 1})",
                                XmlValues = xmlOperationDatum.AsXmlDate() + "; " + xmlPraethTumorkonferenzDatum.AsXmlDate()
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the pre-therapy checks, this compares a single pair, the earliest dated operation
        /// against the earliest dated post-operative conference, and adds at most one warning
        /// without a number suffix.
        /// </summary>
        private static void CheckDateOperationAndTumourkonfPostop(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var xmlPostopTumorboard = xmlCase.Tumorkonferenz
                .Where(t => 
                    t.Tumorkonferenz_Typ == "postop" &&
                    t.Tumorkonferenz_Datum.FromXmlDate() != null
            )
            .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
            .FirstOrDefault();
            if (xmlPostopTumorboard == null)
            {
                return;
            }
            var xmlPostopTumorkonferenzDatum = xmlPostopTumorboard.Tumorkonferenz_Datum.FromXmlDate();

            var xmlOperationsdaten = xmlCase.Operation.Select(o => o.OP_Datum.FromXmlDate()).ToList();
            // An empty operation list returns here, because First() below would throw on an empty
            // sequence.
            if (xmlOperationsdaten.Count == 0)
            {
                return;
            }
            // Operations with unreadable dates sort last; only when no operation has a date does
            // the null check below skip the warning.
            var xmlOperationsdatum = xmlCase.Operation.OrderBy(o => o.OP_Datum.FromXmlDate() ?? DateTime.MaxValue).First().OP_Datum.FromXmlDate();
            var xmlDatum_FMH = "Datum Operation der ersten chronologischen OP; Datum Tumorkonferenz";
            var xmlComment = "Das Datum der postop. Tumorkonferenz liegt vor dem Datum der Operation.";
            if (xmlOperationsdatum != null && xmlPostopTumorkonferenzDatum is not null)
            {
                // The warning fires when the first operation falls on a later day than the
                // conference, and the same day is accepted. Example: an operation two days after
                // the earliest postop conference yields one warning listing both dates.
                if (xmlOperationsdatum!.Value.Date > xmlPostopTumorkonferenzDatum!.Value.Date)
                {
                    caseOverview.Problems.Add(new CaseProblem
                    {
                        ProblemType = ProblemType.Warning,
                        FieldNames = xmlDatum_FMH,
                        Comments = xmlComment,
                        XmlValues = xmlOperationsdatum.AsXmlDate() + "; " + xmlPostopTumorkonferenzDatum.AsXmlDate()
                    });
                }
            }
        }

        /// <summary>
        /// Mirrors the systemic therapy check for radiotherapy start dates and numbers each flagged
        /// entry by its position in the radiotherapy list.
        /// </summary>
        private void CheckDateRadiotherapyAndTumourkonfPrae(CaseOverview caseOverview, OncoBoxBrustPatientFall xmlCase)
        {
            var xmlPraethTumorboard = xmlCase.Tumorkonferenz
                .Where(t => 
                    t.Tumorkonferenz_Typ == "praeth" &&
                    t.Tumorkonferenz_Datum.FromXmlDate() != null
                )
                .OrderBy(xt => xt.Tumorkonferenz_Datum.FromXmlDate())
                .FirstOrDefault();

            if (xmlPraethTumorboard == null)
            {
                return;
            }
            var xmlPraethTumorkonferenzDatum = xmlPraethTumorboard.Tumorkonferenz_Datum.FromXmlDate();

            var xmlRadiotherapieDaten = xmlCase.Strahlentherapie.Select(xst => xst.Strahlentherapie_Beginn.FromXmlDate()).ToArray();
            for (var i = 0; i < xmlRadiotherapieDaten.Length; i++)
            {
                var xmlRadiotherapieSBeginnDatum = xmlRadiotherapieDaten[i];
                var xmlFieldNames = "Beginndatum Strahlentherapie; Datum Tumorkonferenz";
                var xmlProblemComment = "Das Datum der präth. Tumorkonferenz liegt nach dem Beginndatum der Strahlentherapie.";
                if (xmlRadiotherapieSBeginnDatum != null && xmlPraethTumorkonferenzDatum is not null)
                {
                    // Compared by day only, so a radiotherapy start on the conference day is not
                    // flagged.
                    if (xmlRadiotherapieSBeginnDatum!.Value.Date < xmlPraethTumorkonferenzDatum!.Value.Date)
                    {
                        caseOverview.Problems.Add(new CaseProblem
                        {
                            ProblemType = ProblemType.Warning,
                            FieldNames = xmlFieldNames,
                            Comments = $"{xmlProblemComment} ({i + 1})",
                            XmlValues = xmlRadiotherapieSBeginnDatum.AsXmlDate() + "; " + xmlPraethTumorkonferenzDatum.AsXmlDate()
                        });
                    }
                }
            }
        }
    }
}
