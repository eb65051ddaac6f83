/*
 * Puts the given text on the Windows clipboard through one static helper.
 */
using EnvDTE;
using EnvDTE80;
using System.Windows.Forms;

namespace Copy4WP
{
    public class CopyCore
    {
        static public void SetClipboard(string txt)
        {
            Clipboard.SetText(txt);
        }
    }
}
