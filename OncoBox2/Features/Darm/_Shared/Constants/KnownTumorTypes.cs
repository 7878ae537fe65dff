/*
 * Keeps a fixed list of codes as one pipe-delimited text block and exposes it through a public
 * constant.
 */
namespace OncoBox2.Features.Darm._Shared.Constants
{
    public static class KnownTumorTypes
    {
        private const string TumorTypes = "\r\n            8020/3 |\r\n            8045/3 |\r\n            8140/3 |\r\n            8140/6 |\r\n            8201/3 |\r\n            8210/3 |\r\n            8211/3 |\r\n            8213/3 |\r\n            8220/3 |\r\n            8221/3 |\r\n            8230/3 |\r\n            8243/3 |\r\n            8244/3 |\r\n            8261/3 |\r\n            8262/3 |\r\n            8263/3 |\r\n            8265/3 |\r\n            8480/3 |\r\n            8481/3 |\r\n            8490/3 |\r\n            8510/3 |\r\n            8560/3 |\r\n            8574/3 |                              \r\n         ";

        /// <summary>
        /// Each code is followed by a pipe and separated by line breaks and indentation. Code that
        /// splits on the pipe must trim each piece and drop the last piece, which holds only
        /// whitespace after the final pipe.
        /// </summary>
        public const string AllTumorTypes = "\r\n            8020/3 |\r\n            8045/3 |\r\n            8140/3 |\r\n            8140/6 |\r\n            8201/3 |\r\n            8210/3 |\r\n            8211/3 |\r\n            8213/3 |\r\n            8220/3 |\r\n            8221/3 |\r\n            8230/3 |\r\n            8243/3 |\r\n            8244/3 |\r\n            8261/3 |\r\n            8262/3 |\r\n            8263/3 |\r\n            8265/3 |\r\n            8480/3 |\r\n            8481/3 |\r\n            8490/3 |\r\n            8510/3 |\r\n            8560/3 |\r\n            8574/3 |                              \r\n         ";
    }
}
