/*
 * Maps spreadsheet column letters A through AI to column numbers, and holds the date format used
 * in the details sheets.
 */
namespace OncoBox2.Features.Darm._Shared.Constants
{
    public static class ConstantsExcel
    {
        /// <summary>
        /// Columns are 1-based, so A_COL is 1; code that needs a zero-based index must subtract
        /// one.
        /// </summary>
        public const int A_COL = 1;
        public const int B_COL = 2;
        public const int C_COL = 3;
        public const int D_COL = 4;
        public const int E_COL = 5;
        public const int F_COL = 6;
        public const int G_COL = 7;
        public const int H_COL = 8;
        public const int I_COL = 9;
        public const int J_COL = 10;
        public const int K_COL = 11;
        public const int L_COL = 12;
        public const int M_COL = 13;
        public const int N_COL = 14;
        public const int O_COL = 15;
        public const int P_COL = 16;
        public const int Q_COL = 17;
        public const int R_COL = 18;
        public const int S_COL = 19;
        public const int T_COL = 20;
        public const int U_COL = 21;
        public const int V_COL = 22;
        public const int W_COL = 23;
        public const int X_COL = 24;
        public const int Y_COL = 25;
        public const int Z_COL = 26;
        /// <summary>
        /// After Z at 26, the two-letter columns continue the count: AA is 27, and AI at 35 is the
        /// last column defined here.
        /// </summary>
        public const int AA_COL = 27;
        public const int AB_COL = 28;
        public const int AC_COL = 29;
        public const int AD_COL = 30;
        public const int AE_COL = 31;
        public const int AF_COL = 32;
        public const int AG_COL = 33;
        public const int AH_COL = 34;
        public const int AI_COL = 35;

        // German date format for column C in the details sheets
        public const string DateFormat = "dd.MM.yyyy";
    }
}
