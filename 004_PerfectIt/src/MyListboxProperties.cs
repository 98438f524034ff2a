/*
 * Keeps parallel two-dimensional text and picture tables for list box items. CopyActualToCurrent
 * fills the current text table from the actual one without overwriting text already present.
 */
namespace IxvoTro
{
    using System.Drawing;

    public class MyListBoxProperties
    {
        public string[,] arrListBoxActualText;
        public string[,] arrListBoxCurrentText;
        public string[,] arrUndoText;
        public string[,] arrOriginalRangeText;
        public Image[,] arrPictures;

        public MyListBoxProperties()
        {
        }

        public void CopyActualToCurrent()
        {
            // arrListBoxActualText must be set before calling. The current table is created lazily
            // with the same row and column counts, taken from GetUpperBound plus one.
            if (arrListBoxCurrentText == null)
                arrListBoxCurrentText = new string[arrListBoxActualText.GetUpperBound(0) + 1, arrListBoxActualText.GetUpperBound(1) + 1];
            
            for (int rVal = 0; !(rVal > arrListBoxActualText.GetUpperBound(0)); rVal++)
            {
                for (int cVal = 0; !(cVal > arrListBoxActualText.GetUpperBound(1)); cVal++)
                {
                    if (!string.IsNullOrEmpty(arrListBoxActualText[rVal, cVal]))
                    {
                        // Only empty current cells take the actual text, so if current[0,1]
                        // already holds "y", it stays "y" even when actual[0,1] holds "x".
                        if (string.IsNullOrEmpty(arrListBoxCurrentText[rVal, cVal]))
                            arrListBoxCurrentText[rVal, cVal] = string.Copy(arrListBoxActualText[rVal, cVal]);
                    }
                }
            }
        }
    }
}
