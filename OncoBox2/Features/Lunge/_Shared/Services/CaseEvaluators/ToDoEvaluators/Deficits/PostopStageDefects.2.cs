/*
 * Checks that a case's postoperative UICC stage agrees with its postoperative T, N and M values,
 * and records a Deficit problem when it does not. Evaluate trims the stage text and looks it up in
 * a static table of rules. It stops without a problem for any stage that has no entry. Each rule
 * lists forbidden T, N and M values and so stands for one allowed combination. A stage passes as
 * soon as one of its rules finds none of the three values forbidden, and the problem is added to
 * caseOverview.Problems only when every rule for the stage finds a forbidden value.
 */
using OncoBox2.Features.Lunge._Shared.Models;
using OncoBox2.Xml.Lunge;
using System.Collections.Generic;
using System.Linq;

namespace OncoBox2.Features.Lunge._Shared.Services.CaseEvaluators.ToDoEvaluators.Deficits
{
    /// <summary>
    /// The only shared state is the read-only table, and Evaluate writes only to the CaseOverview
    /// it is given, so one instance can evaluate any number of cases.
    /// </summary>
    public class PostopStageDefects : ICaseEvaluator
    {
        // Mapping von postoperativem UICC-Stadium (exakter Text, z.B. "IIIA4") zu einer Liste unzulässiger Werte
        private static readonly Dictionary<string, DeficitCondition[]> DeficitConditionsByStage
            = new()
            {
                {
                    "Okk",
            [
                        new DeficitCondition
                        {
                            // Keys match with the dictionary's default case-sensitive comparer,
                            // and each key may appear only once, since the initializer calls Add
                            // and a duplicate would make static initialization throw. Unlisted
                            // values pass: for Okk, TX and T0 are not listed, so Okk with TX, N0
                            // and M0 gives no problem.
                            T = ["Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3","T4"],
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
                            // Tis and T0 are the T values left unlisted here, so 0 with Tis, N0
                            // and M0 passes, while 0 with T1 is flagged.
                            T = ["TX","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3","T4"],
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
                            // The IA to IB rules differ only in the T values they leave out: IA
                            // leaves T1, IA1 leaves T1mi and T1a, IA2 leaves T1b, IA3 leaves T1c
                            // and IB leaves T2 and T2a. None of them lists T0, so T0 passes for
                            // all of them.
                            T = ["TX","Tis","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3","T4"],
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
                            T = ["TX","Tis","T1","T1b","T1c","T2","T2a","T2b","T3","T4"],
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
                            T = ["TX","Tis","T1","T1mi","T1a","T1c","T2","T2a","T2b","T3","T4"],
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
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T2","T2a","T2b","T3","T4"],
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
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2b","T3","T4"],
                            N = ["NX","N1","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IIIA1",
    [
                        new DeficitCondition
                        {
                            // With several rules, a case passes if any single rule finds nothing
                            // forbidden. For IIIA1, T1, N2 and M0 clear the first rule, T3 with N1
                            // clears the second, and T4 with N0 or N1 clears the third. T4, N2 and
                            // M0 are flagged, because T4 trips the first two rules and N2 trips
                            // the third.
                            T = ["TX","Tis","T1mi","T3","T4"],
                            N = ["NX","N0","N1","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T4"],
                            N = ["NX","N0","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3"],
                            N = ["NX","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IIIA2",
    [
                        new DeficitCondition
                        {
                            // IIIA2, IIIA3 and IIIA4 repeat the IIIA1 rules value for value, so a
                            // change to one stage's rules does not carry over to the others.
                            T = ["TX","Tis","T1mi","T3","T4"],
                            N = ["NX","N0","N1","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T4"],
                            N = ["NX","N0","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3"],
                            N = ["NX","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        }
                    ]
                },
                {
                    "IIIA3",
    [
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1mi","T3","T4"],
                            N = ["NX","N0","N1","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T4"],
                            N = ["NX","N0","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3"],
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
                            T = ["TX","Tis","T1mi","T3","T4"],
                            N = ["NX","N0","N1","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T4"],
                            N = ["NX","N0","N2","N3"],
                            M = ["MX","M1","M1a","M1b","M1c"]
                        },
                        new DeficitCondition
                        {
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b","T3"],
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
                            // IIIC leaves T3, T4, T0 and N3 unlisted, so for example T4 with N3
                            // and M0 passes, while any N0 to N2 is flagged.
                            T = ["TX","Tis","T1","T1mi","T1a","T1b","T1c","T2","T2a","T2b"],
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
                            // IV and IVA keep the empty T and N arrays from the field
                            // initializers, so only M is checked. Among the listed M values, IV
                            // passes only with M1.
                            M = ["MX","M0","M1a","M1b","M1c"],
                        }
                    ]
                },
                {
                    "IVA",
    [
                        new DeficitCondition
                        {
                            // As with IV, M0 is forbidden here, so IVA with M0 is flagged.
                            M = ["MX","M0","M1","M1c"],
                        }
                    ]
                }
            };

        /// <summary>
        /// Adds at most one problem per call and adds nothing for an unknown stage.
        /// caseOverview.Problems must be non-null when a problem is added.
        /// </summary>
        public void Evaluate(CaseOverview caseOverview, OncoBoxLungePatientFall xmlCase)
        {
            // Trimming lets surrounding whitespace still hit a key, but case and inner spelling
            // must match exactly, so "ia" finds no entry.
            var postopStageRaw = xmlCase.Diagnose.Postop_Stadium.Trim();

            if (!DeficitConditionsByStage.TryGetValue(postopStageRaw, out var conds))
            {
                // Stadium nicht definiert — keine Bewertung
                return;
            }

            // T, N and M are trimmed the same way, because Matches compares them by exact string
            // equality.
            var t = xmlCase.Diagnose.Postop_T.Trim();
            var n = xmlCase.Diagnose.Postop_N.Trim();
            var m = xmlCase.Diagnose.Postop_M.Trim();

            foreach (var cond in conds)
            {
                // One rule with no forbidden value is enough to accept the combination, so
                // reaching the code below means every rule matched.
                if (!cond.Matches(t, n, m)) return;
            }

            // XmlValues lists the trimmed values in the same stage, T, N, M order as FieldNames.
            caseOverview.Problems.Add(new CaseProblem
            {
                ProblemType = ProblemType.Deficit,
                FieldNames = "Postop. UICC-Stadium; Postop. T; Postop. N; Postop. M",
                Comments = $"Das postop. UICC-Stadium entspricht nicht den dokumentierten postop. TNM Angaben. ({postopStageRaw})",
                XmlValues = $"{postopStageRaw}; {t}; {n}; {m}",
            });
        }

        private class DeficitCondition
        {
            public string[] T = [];
            public string[] N = [];
            public string[] M = [];

            /// <summary>
            /// Returns true when any of the three values is in its list. An empty list can never
            /// trip, and a value that is not listed in any form counts as acceptable.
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
