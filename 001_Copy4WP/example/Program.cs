using System;
using System.Windows.Forms;
using Copy4WP;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        CopyCore.SetClipboard(args[0]);
        Console.WriteLine(Clipboard.GetText());
    }
}
