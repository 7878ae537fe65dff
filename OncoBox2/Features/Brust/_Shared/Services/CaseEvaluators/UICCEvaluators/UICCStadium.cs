/*
 * Defines the UICC stages as a SmartEnum whose integer values rise with the stage, from 0 for
 * stage 0 to 8 for IV, with Unknown as -1.
 */
using Ardalis.SmartEnum;
using OncoBox2.Features.Brust._Shared.Models;

namespace OncoBox2.Features.Brust._Shared.Services.CaseEvaluators.UICCEvaluators
{
    public class UICCStadium : SmartEnum<UICCStadium, int>
    {
        /// <summary>
        /// Unknown's name is a single space, so it displays as blank.
        /// </summary>
        public static readonly UICCStadium Unknown = new(-1, " ");

        public static readonly UICCStadium _0 = new(0, "0");

        public static readonly UICCStadium IA = new(1, "IA");

        public static readonly UICCStadium IB = new(2, "IB");

        public static readonly UICCStadium IIA = new(3, "IIA");

        public static readonly UICCStadium IIB = new(4, "IIB");

        public static readonly UICCStadium IIIA = new(5, "IIIA");

        public static readonly UICCStadium IIIB = new(6, "IIIB");

        public static readonly UICCStadium IIIC = new(7, "IIIC");

        public static readonly UICCStadium IV = new(8, "IV");

        /// <summary>
        /// Takes (id, name) and hands them to the base in its (name, value) order.
        /// </summary>
        public UICCStadium(int id, string name) : base(name, id) { }
    }
}
