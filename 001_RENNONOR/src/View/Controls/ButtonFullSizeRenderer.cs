/*
 * Declares a Button subclass with no members of its own, so it behaves exactly like Button.
 */
using Xamarin.Forms;

namespace RENNONOR.View.Controls
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "CC0037:非空許容参照型は非 Null である必要があります", Justification = "<保留中>")]
    public class ButtonFullSizeRenderer : Button
    {
    }
}
