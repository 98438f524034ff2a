/*
 * Tags the Word document's built-in Comments property with a short code for the program that ran,
 * and adds the code only if it is not already there. AddComment reads the current value through
 * GetDocComment, which walks the built-in properties and tolerates ones that throw on read. It
 * writes the new value through SetDocComment, which looks up "Comments" by name. Both helpers
 * release the COM wrappers they obtain. docTesting and programUsed come from the constructor and
 * must be set before AddComment runs.
 */
using ObroVik.MSO;
using System;
using System.Runtime.InteropServices;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;

namespace IxvoTro
{
    public class ChangeDocumentProperties
    {
        /// <summary>
        /// All four parameters default to zero, so a handler can be invoked with any leading subset
        /// of them.
        /// </summary>
        public delegate void UpdateFormHandler(int count = 0, int topValue = 0, int proportionOfBar = 0, int countDirect = 0);
        public event UpdateFormHandler UpdateForm;

        public bool blnHitError;
        public Word.Application WordApp;
        public Word.Document docTesting;
        public SelectProgram programUsed;

        public ChangeDocumentProperties(Word.Document docToTest, SelectProgram programSelect)
        {
            docTesting = docToTest;
            programUsed = programSelect;
        }
        /// <summary>
        /// The ordinal of each member indexes progInitial in AddComment, so the member order
        /// matters; Other (3) has no matching code.
        /// </summary>
        public enum SelectProgram
        {
            TorvoTor,
            AutoFix,
            Cleanup,
            Other
        }

        public void AddComment()
        {
            // Worked mapping by ordinal: TorvoTor (0) gives "iCE", AutoFix (1) gives "AFL",
            // Cleanup (2) gives "CU".
            string[] progInitial = new string[] { "iCE","AFL","CU" };
            // Other, or any cast value outside 0..2, leaves the document untouched.
            if ((int)programUsed < 0 || (int)programUsed >= progInitial.Length)
            {
                return;
            }
            string docComment = GetDocComment();
            string newDocComment = string.Empty;
            if (string.IsNullOrEmpty(docComment))
            {
                newDocComment = progInitial[(int)programUsed];
            }
            else
            {
                // Example: an existing comment "iCE" with AutoFix gives "iCE/AFL"; if "AFL"
                // already appears anywhere in the comment, newDocComment stays empty.
                int iIndex = docComment.IndexOf(progInitial[(int)programUsed]);
                if (iIndex == -1)
                {
                    newDocComment = docComment + "/" + progInitial[(int)programUsed];
                }
            }
            // An empty newDocComment means there is nothing to add, so the property is not
            // rewritten.
            if (!string.IsNullOrEmpty(newDocComment))
            {
                SetDocComment(newDocComment);
            }
        }
        
        private void SetDocComment(string comment)
        {
            Office.DocumentProperties properties = null;
            Office.DocumentProperty prop = null;

            try
            {
                properties = docTesting.BuiltInDocumentProperties as Office.DocumentProperties;
                // Indexes the property by name rather than scanning, unlike GetDocComment.
                prop = properties["Comments"];

                if (prop != null)
                {
                    prop.Value = comment;
                }
            }

            finally
            {
                // Runs in finally so both wrappers are released even if setting Value throws.
                if (prop != null && Marshal.IsComObject(prop)) Marshal.ReleaseComObject(prop);
                if (properties != null && Marshal.IsComObject(properties)) Marshal.ReleaseComObject(properties);

            }
        }
        private string GetDocComment()
        {
            Office.DocumentProperties properties = null;
            properties = docTesting.BuiltInDocumentProperties as Office.DocumentProperties;
            string docComment = string.Empty;
            // Enumerates every built-in property so that one whose Value throws is skipped by the
            // empty catch, rather than aborting the read.
            foreach (Office.DocumentProperty prop in properties)
            {
                object propval = null;

                try
                {
                    // Reading the property value will generate an exception for some, so we need
                    // to be able to trap for when this occurs.
                    propval = prop.Value;

                    // an empty string can be returned, so only check properties where the value
                    // is non-null
                    if (propval != null)
                    {
                        if(prop.Name.ToString() == "Comments")
                        {
                            docComment = propval.ToString();
                            // Stops at the first property named Comments; if none has a non-null
                            // value, the empty string is returned.
                            break;
                        }
                    }
                }
                catch
                {
                }
            }
            if (properties != null && Marshal.IsComObject(properties)) Marshal.ReleaseComObject(properties);
            return docComment;
        }
    }
}
