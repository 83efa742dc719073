/*
 * Builds a window whose DockPanel puts the font toolbar above the RichTextBox it was built with,
 * then runs the WPF application on that window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Solredex.CC.FontCompleteContorl;

namespace FontControlExample
{
    // A host program: the font toolbar docked above the RichTextBox that it formats.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            RichTextBox richTextBox = new RichTextBox();
            FontControl fontControl = new FontControl(richTextBox);
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(fontControl, Dock.Top);
            panel.Children.Add(fontControl);
            // Added last, so the DockPanel's default LastChildFill gives the text box all the
            // space the toolbar leaves.
            panel.Children.Add(richTextBox);
            new Application().Run(new Window { Title = "FontControl", Width = 640, Height = 400, Content = panel });
        }
    }
}
