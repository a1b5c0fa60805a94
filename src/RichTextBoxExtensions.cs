using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace App.Holders
{
    internal static class RichTextBoxExtensions
    {
        /// <summary>
        /// Appends the flow-document block (a Section) in the XAML file at path; a missing file
        /// leaves the box as it is.
        /// </summary>
        internal static void AppendFile(this RichTextBox box, string path)
        {
            if (!File.Exists(path))
                return;
            using (FileStream stream = File.OpenRead(path))
                box.Document.Blocks.Add((Block)XamlReader.Load(stream));
        }
    }
}
