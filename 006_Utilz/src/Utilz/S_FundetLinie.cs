/*
 * Pairs a line number with the text of that line.
 */
namespace Utilz
{
    public struct S_FundetLinie
    {
        public int linienr;
        public string linietekst;
    }
}
