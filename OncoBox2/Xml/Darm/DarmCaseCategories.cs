namespace OncoBox2.Xml.Darm
{
    /// <summary>
    /// Case category of a Darm case (Falldefinition), as the category evaluators set it; a case
    /// matching more than one evaluator holds several flags. The member names are the codes of
    /// DarmCaseCategory_values.
    /// </summary>
    [Flags]
    public enum DarmCaseCategory
    {
        Unknown = 0,
        /// <summary>Nicht operierter Primärfall</summary>
        NO = 1,
        /// <summary>Operiert, neoadjuvant vorbehandelter Primärfall</summary>
        ONV = 2,
        /// <summary>Operiert, nicht neoadjuvant vorbehandelter Primärfall</summary>
        ONN = 4,
        /// <summary>Endoskopischer Primärfall</summary>
        E = 8,
        /// <summary>Watch and Wait-Primärfall</summary>
        WW = 16,
        /// <summary>Regrowth nach W&amp;W</summary>
        RWW = 32,
        /// <summary>Rezidiv</summary>
        R = 64,
        /// <summary>Ausschließlich Fernmetastasierung</summary>
        F = 128,
    }

    /// <summary>
    /// Result-quality (Endqualität) category; the member names are the codes of
    /// DarmCaseEQCategory_values.
    /// </summary>
    [Flags]
    public enum DarmCaseEQCategory
    {
        Unknown = 0,
        PT_V_OE = 1,
        PT_V_ME = 2,
        PNT_V = 4,
        PT_L_OE = 8,
        PT_L_ME = 16,
        PNT_L = 32,
    }

    /// <summary>
    /// Clinical result-quality category after 1, 3 and 5 years; the member names are the codes of
    /// DarmCaseEQCategoryClinical_values.
    /// </summary>
    public enum DarmCaseEQClinicalCategory
    {
        Unknown = 0,
        PT_V_OE_1,
        PT_V_ME_1,
        PNT_V_1,
        PT_L_OE_1,
        PT_L_ME_1,
        PNT_L_1,
        PT_V_OE_3,
        PT_V_ME_3,
        PNT_V_3,
        PT_L_OE_3,
        PT_L_ME_3,
        PNT_L_3,
        PT_V_OE_5,
        PT_V_ME_5,
        PNT_V_5,
        PT_L_OE_5,
        PT_L_ME_5,
        PNT_L_5,
    }
}
