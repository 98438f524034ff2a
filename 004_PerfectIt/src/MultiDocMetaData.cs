/*
 * Removes metadata from a Word document through Office COM interop: built-in property values,
 * custom property values and stored versions. Each method acts on the document passed to the
 * constructor. Per-item COM errors are swallowed, so one property that rejects clearing does not
 * stop the rest of the pass.
 */
using System.Runtime.InteropServices;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;

namespace IxvoTro
{
    public class MetaData
    {
        public delegate void UpdateFormHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
#pragma warning disable CS0067
        public event UpdateFormHandler UpdateForm;
#pragma warning restore CS0067

        public Word.Application WordApp;
        /// <summary>
        /// The document that every method in this class reads and changes.
        /// </summary>
        public Word.Document docTesting;

        public MetaData(Word.Document docToTest)
        {
            docTesting = docToTest;
        }

        /// <summary>
        /// Assigns null to the value of each built-in property; any property that rejects the
        /// assignment throws, and that property is skipped. Afterwards the collection's COM
        /// reference is released.
        /// </summary>
        public void DeleteProperties()
        {
            Office.DocumentProperties docContentProperties = null;
            docContentProperties = ((Word._Document)docTesting).BuiltInDocumentProperties as Office.DocumentProperties;
            foreach (Office.DocumentProperty prop in docContentProperties)
            {
                try
                {
                    prop.Value = null;
                }
                catch
                {
                    // Some things are properties but there is no value stored in them we can remove
                }
            }
            if (docContentProperties != null && Marshal.IsComObject(docContentProperties))
                Marshal.ReleaseComObject(docContentProperties);
        }

        /// <summary>
        /// Always deletes item 1, since the remaining versions shift down after each delete. With
        /// zero or one version, nothing happens. With three, the loop runs three times until the
        /// count reaches 0. The first delete that throws ends the loop and leaves the remaining
        /// versions in place.
        /// </summary>
        public void DeleteOldVersions()
        {
            if (((Word._Document)docTesting).Versions.Count > 1)
            {
                do
                {
                    try
                    {
                        ((Word._Document)docTesting).Versions.Item(1).Delete();
                    }
                    catch
                    {
                        // Not sure what causes the exception. This at least allows us to move on.
                        break;
                    }
                }
                while (((Word._Document)docTesting).Versions.Count > 0);
            }
        }

        /// <summary>
        /// Performs the same null-assignment pass as DeleteProperties, over the custom property
        /// collection.
        /// </summary>
        public void DeleteCustomProperties()
        {
            Office.DocumentProperties docContentProperties = null;
            docContentProperties = ((Word._Document)docTesting).CustomDocumentProperties as Office.DocumentProperties;
            foreach (Office.DocumentProperty prop in docContentProperties)
            {
                try
                {
                    prop.Value = null;
                }
                catch
                {
                    // Some things are properties but there is no value stored in them we can remove
                }
            }
        }
    }
}
