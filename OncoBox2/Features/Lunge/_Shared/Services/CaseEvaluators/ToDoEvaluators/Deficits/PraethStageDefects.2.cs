/*
 * Checks that a case's Praeth UICC stage agrees with its Praeth T, N and M values, and records a
 * Deficit problem when it does not. The trimmed stage text selects a set of rules from a static
 * table, and an unknown stage ends the check silently. Each rule names forbidden T, N and M
 * values. The combination is accepted once any rule finds none of them forbidden, so a problem is
 * added only when every rule for the stage finds a forbidden value.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits
{
    public class PraethStageDefects : ICaseEvaluator
    {
        // Mapping von präth. UICC-Stadium (exakter Text, z.B. "IIIA4") zu einer Liste unzulässiger Werte
        private static readonly Dictionary<string, DeficitCondition[]> DeficitConditionsByStage
            = new()
            {
                {
                    "Okk",
            [
                        new DeficitCondition
                        {
                            // Lookups use the dictionary's default case-sensitive comparer, and a
                            // duplicate key would make static initialization throw. T0 is listed
                            // for every stage from Okk to IIIC, so T0 never passes for them. For
                            // Okk, TX is the only T value left unlisted.
                            T = ["T0","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "0",
            [
                        new DeficitCondition
                        {
                            T = ["TX","T0","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IA",
    [
                        new DeficitCondition
                        {
                            // The IA to IB rules differ only in their unlisted T values: IA leaves
                            // T1, IA1 leaves T1mi and T1a, IA2 leaves T1b, IA3 leaves T1 and T1c,
                            // and IB leaves T2 and T2a.
                            T = ["TX","T0","Tis","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IA1",
    [
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1b","T1c","T2","T2a","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IA2",
    [
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1c","T2","T2a","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IA3",
    [
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1mi","T1a","T1b","T2","T2a","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },

                {
                    "IB",
    [
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1b","T1c","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IIIA3",
    [
                        new DeficitCondition
                        {
                            // There are no IIIA1 or IIIA2 keys, so those stages end the check
                            // without a problem. IIIA3 and IIIA4 hold three identical rules, and a
                            // combination passes once any one rule finds nothing forbidden. For
                            // example, T2, N2 and M0 clear the first rule, while T4, N2 and M0
                            // trip all three rules and are flagged.
                            T = ["TX","T0","Tis","T1mi","T3","T4"],
                            N = ["NX","N0","N1","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T4"],
                            N = ["NX","N0","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3"],
                            N = ["NX","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IIIA4",
    [
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1mi","T3","T4"],
                            N = ["NX","N0","N1","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T4"],
                            N = ["NX","N0","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3"],
                            N = ["NX","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IIIC",
    [
                        new DeficitCondition
                        {
                            // Only T3, T4 and N3 stay unlisted here, so IIIC passes with T3 or T4,
                            // N3 and M0.
                            T = ["TX","T0","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b"],
                            N = ["NX","N0","N1","N2"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IV",
    [
                        new DeficitCondition
                        {
                            // Only M1 passes for IV here, so MX, M0 and the M1 subtypes are
                            // flagged.
                            M = ["MX","M0","M1a","M1b","M1c"],
                        }
                    ]
                },
                {
                    "IVA",
    [
                        new DeficitCondition
                        {
                            // T and N keep their empty defaults, so only M is checked. M1a and M1b
                            // are the only listed M values that pass for IVA.
                            M = ["MX","M0","M1","M1c"],
                        }
                    ]
                }
            };


        /// <summary>
        /// Adds at most one problem per call and adds nothing for a stage without a table entry.
        /// caseOverview.Problems must be non-null when a problem is added.
        /// </summary>
        public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            // Trimming removes only surrounding whitespace, so any other difference in case or
            // spelling misses the table.
            var praethStageRaw = xmlCase.Diagnose.Praeth_Stadium.Trim();

            if (!DeficitConditionsByStage.TryGetValue(praethStageRaw, out var conds))
            {
                // Stadium nicht definiert — keine Bewertung
                return;
            }

            // Trimmed like the stage, because Matches uses exact string equality.
            var t = xmlCase.Diagnose.Praeth_T.Trim();
            var n = xmlCase.Diagnose.Praeth_N.Trim();
            var m = xmlCase.Diagnose.Praeth_M.Trim();

            foreach (var cond in conds)
            {
                // The first rule with no forbidden value accepts the case and ends the method, so
                // the problem below is added only after every rule has matched.
                if (!cond.Matches(t, n, m)) return;
            }

            // XmlValues repeats the trimmed values in the same order as FieldNames.
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Präth. UICC-Stadium; Präth. T; Präth. N; Präth. M",
                Comments = $"Das präth. UICC-Stadium entspricht nicht den dokumentierten präth. TNM Angaben. ({praethStageRaw})",
                XmlValues = $"{praethStageRaw}; {t}; {n}; {m}",
            });
        }

        private class DeficitCondition
        {
            public string[] T = [];
            public string[] N = [];
            public string[] M = [];

            /// <summary>
            /// True when at least one value is in its list. An empty list never trips, and any
            /// unlisted value counts as acceptable.
            /// </summary>
            public bool Matches(string t, string n, string m)
            {
                bool tIsBad = T.Contains(t);
                bool nIsBad = N.Contains(n);
                bool mIsBad = M.Contains(m);

                return tIsBad || nIsBad || mIsBad;
            }
        }
    }
}
