namespace OncoBox2.Xml.Brust
{
    /// <summary>
    /// Falldefinition / Brustkrebszentrum: the category the case evaluators give a case.
    /// Flags, because an evaluator run may find more than one (the case is then not usable).
    /// </summary>
    [System.Flags]
    public enum BrustCaseCategory
    {
        NONE = 0,
        NO = 1,
        ONV = 2,
        ONN = 4,
        R = 8,
        F = 16,
    }
}

namespace OncoBox2.Xml.Brust
{
    /// <summary>
    /// Endqualität/Klinisch: the clinical EQ category of a case at the one, three and five year
    /// follow-up point (postth. tumour-free, deceased / alive, with / without event).
    /// </summary>
    public enum BrustCaseEQClinicalCategory
    {
        None = 0,
        PT_V_OE_1, PT_V_ME_1, PT_L_OE_1, PT_L_ME_1,
        PT_V_OE_3, PT_V_ME_3, PT_L_OE_3, PT_L_ME_3,
        PT_V_OE_5, PT_V_ME_5, PT_L_OE_5, PT_L_ME_5,
    }
}
