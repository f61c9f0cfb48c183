// Stands in for TX Text Control's Image (an image placed in a text control's text). Its one caller, 030's frmAddendaAll,
// only names the type (the image its resize dialog is given) and calls none of its members, so it has none.
namespace TXTextControl
{
    public class Image
    {
    }
}
