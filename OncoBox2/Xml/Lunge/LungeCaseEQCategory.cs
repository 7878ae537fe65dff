namespace OncoBox2.Xml.Lunge
{
    /// <summary>
    /// Result-quality (Endqualität) category of a primary case, as the EQ category evaluators set
    /// it (CategoryPT_V_OE ... CategoryPNT_L); a case matching two evaluators holds both flags.
    /// </summary>
    [System.Flags]
    public enum LungeCaseEQCategory
    {
        Default = 0,
        /// <summary>PT_V_OE: postth. tumorfrei, verstorben, ohne Ereignis</summary>
        PtVerstorbenOhneEreignis = 1,
        /// <summary>PT_V_ME: postth. tumorfrei, verstorben, mit Ereignis</summary>
        PtVerstorbenMitEreignis = 2,
        /// <summary>PNT_V: postth. nicht tumorfrei, verstorben</summary>
        PrimaerPntLoe_EinwilligungAbbruch = 4,
        /// <summary>PT_L_OE: postth. tumorfrei, lebend, ohne Ereignis</summary>
        PrimaerPt_Lebend_OhneEreignis = 8,
        /// <summary>PT_L_ME: postth. tumorfrei, lebend, mit Ereignis</summary>
        PrimaerPt_Lebend_MitEreignis = 16,
        /// <summary>PNT_L: postth. nicht tumorfrei, lebend</summary>
        PrimaerPnt_Lebend = 32,
    }

    /// <summary>
    /// Clinical result-quality category 1, 3 and 5 years after diagnosis, as the clinical EQ
    /// evaluators set it; a case matching two evaluators of one period holds both flags.
    /// </summary>
    [System.Flags]
    public enum LungeCaseEQClinicalCategory
    {
        NONE = 0,
        PT_V_OE_1 = 1 << 0,
        PT_V_MED_1 = 1 << 1,
        PNT_V_1 = 1 << 2,
        PT_L_OE_1 = 1 << 3,
        PT_L_MED_1 = 1 << 4,
        PNT_L_1 = 1 << 5,
        PT_V_OE_3 = 1 << 6,
        PT_V_MED_3 = 1 << 7,
        PNT_V_3 = 1 << 8,
        PT_L_OE_3 = 1 << 9,
        PT_L_MED_3 = 1 << 10,
        PNT_L_3 = 1 << 11,
        PT_V_OE_5 = 1 << 12,
        PT_V_MED_5 = 1 << 13,
        PNT_V_5 = 1 << 14,
        PT_L_OE_5 = 1 << 15,
        PT_L_MED_5 = 1 << 16,
        PNT_L_5 = 1 << 17,
    }
}
