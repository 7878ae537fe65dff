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
