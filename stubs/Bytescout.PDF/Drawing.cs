// Stand-in for Bytescout.PDF.Drawing (Bytescout PDF SDK): the callers only hold a reference to it.
namespace Bytescout.PDF
{
    public class Drawing
    {
    }
}
