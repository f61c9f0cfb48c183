using System.Drawing.Design;

namespace eldefen.Common.PDFLib
{
}
