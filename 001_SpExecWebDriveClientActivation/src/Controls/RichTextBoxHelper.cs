/*
 * Adds an attached property that lets a RichTextBox take its content as an RTF string: whenever
 * the property changes, the callback encodes the string as UTF-8, loads it as RTF into a new
 * FlowDocument and replaces the box's document. The Get and Set accessors let XAML bind the
 * property.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SpExec.WebDrive.Client.Activation.Controls
{
    public class RichTextBoxHelper : DependencyObject
    {
        public static readonly DependencyProperty DocumentRtfProperty =
            DependencyProperty.RegisterAttached("DocumentRtf",
                typeof(String),
                typeof(RichTextBoxHelper),
                new FrameworkPropertyMetadata
                {
                    BindsTwoWayByDefault = true,
                    PropertyChangedCallback = (obj, e) =>
                    {
                        // The cast assumes the property is only attached to RichTextBox elements;
                        // on any other object it throws.
                        var richTextBox = (RichTextBox)obj;

                        // Parse the RTF to a document
                        var rtf = GetDocumentRtf(richTextBox);

                        // A null value leaves the current document in place rather than clearing
                        // it.
                        if (rtf == null)
                        {
                            return;
                        }
                        var flowDocument = new FlowDocument();
                        var range = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);

                        using (var fileStream = new MemoryStream(Encoding.UTF8.GetBytes(rtf)))
                        {
                            range.Load(fileStream, DataFormats.Rtf);
                        }

                        // Set the document
                        richTextBox.Document = flowDocument;
                    }
                });

        public static string GetDocumentRtf(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentRtfProperty);
        }

        public static void SetDocumentRtf(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentRtfProperty, value);
        }
    }
}
