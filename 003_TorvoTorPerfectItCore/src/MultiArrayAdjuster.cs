/*
 * Compacts, enlarges, copies and sorts rectangular string tables in which a row counts as used
 * only when a chosen column holds text. The reduce, grow and copy methods read the constructor's
 * array and each return a new array, leaving it unchanged. The counts variant rebuilds a parallel
 * int table in step and returns it through ref. SortItTwoArrays ignores the stored array and
 * reorders the two arrays passed to it in place.
 */
namespace TorvoTor.PerfectIt.Core
{
    public class MultiArrayAdjuster
    {
        /// <summary>
        /// Dimension 0 is rows and dimension 1 columns; no method writes to it.
        /// </summary>
        private string[,] _arrStringArray;

        public MultiArrayAdjuster(string[,] arrStringArray)
        {
            this._arrStringArray = arrStringArray;
        }

        /// <summary>
        /// Copies, in order, only rows whose iColToCheck cell is non-empty into a new iNewTotal-row
        /// array, closing gaps; spare trailing rows stay null. iNewTotal must be at least the
        /// kept-row count, or the write throws IndexOutOfRangeException.
        /// </summary>
        public string[,] ReduceMultiArraySize(int iColToCheck, int iNewTotal)
        {
            int iStringCol;
            int iNewCount;

            // iStringCol receives the row count and iNewCount the column count, which the result
            // keeps.
            iStringCol = this._arrStringArray.GetLength(0);
            iNewCount = this._arrStringArray.GetLength(1);

            int iCounter = 0;

            string[,] newArray = new string[iNewTotal, iNewCount];

            for (int iRow = 0; iRow < iStringCol; iRow++)
            {
                // Example: check cells "a", "", "c" in rows 0 to 2 send rows 0 and 2 to new rows 0
                // and 1.
                if (!string.IsNullOrEmpty(this._arrStringArray[iRow, iColToCheck]))
                {
                    for (int iCol = 0; iCol < iNewCount; iCol++)
                    {
                        // Empty source cells are skipped, so they come out null.
                        if (!string.IsNullOrEmpty(this._arrStringArray[iRow, iCol]))
                            newArray[iCounter, iCol] = string.Copy(this._arrStringArray[iRow, iCol]);
                    }
                    iCounter++;
                }
            }

            return newArray;
        }

        /// <summary>
        /// Same compaction as ReduceMultiArraySize, applied in step to arrInt so row k of both
        /// still matches. arrInt needs at least as many rows as the string table; a new
        /// iNewTotal-row int array replaces it through ref, and the caller's old array is only
        /// read.
        /// </summary>
        public string[,] ReduceMultiArraySizeWithCounts(int iColToCheck, int iNewTotal, ref int[,] arrInt)
        {
            int iStringCol = this._arrStringArray.GetLength(0);
            int iStringCount = this._arrStringArray.GetLength(1);
            int iIntCount = arrInt.GetLength(1);

            int iCounter = 0;
            int iResult = 0;
            int iArrSize = 0;
            // The wider column count lets one inner loop serve both tables; each index is bounded
            // again before use.
            if (iIntCount > iStringCount)
                iArrSize = iIntCount;
            else
                iArrSize = iStringCount;

            string[,] newStrArray = new string[iNewTotal, iStringCount];
            int[,] newIntArray = new int[iNewTotal, iIntCount];

            for (int iRow = 0; iRow < iStringCol; iRow++)
            {
                if (!string.IsNullOrEmpty(this._arrStringArray[iRow, iColToCheck]))
                {
                    for (int iCol = 0; iCol < iArrSize; iCol++)
                    {
                        if (iCol < iStringCount)
                        {
                            if (!string.IsNullOrEmpty(this._arrStringArray[iRow, iCol]))
                                newStrArray[iCounter, iCol] = string.Copy(this._arrStringArray[iRow, iCol]);
                        }
                        if (iCol < iIntCount)
                            newIntArray[iCounter, iCol] = arrInt[iRow, iCol];
                    }
                    iCounter++;
                }
            }

            // Assigned only after the loop, so an exception mid-copy leaves the caller's arrInt as
            // it was.
            arrInt = newIntArray;

            return newStrArray;
        }

        /// <summary>
        /// Returns a copy with iNumberToGrowBy extra null rows at the end. Rows keep their index:
        /// one whose iColToCheck cell is empty becomes all null in place. Example: 3 rows grown by
        /// 2 gives 5, rows 3 and 4 null.
        /// </summary>
        public string[,] GrowMultiDStringArray(int iNumberToGrowBy, int iColToCheck)
        {
            int iRowCount, iColCount;

            iRowCount = this._arrStringArray.GetLength(0);
            iColCount = this._arrStringArray.GetLength(1);

            string[,] newArray = new string[iRowCount + iNumberToGrowBy, iColCount];

            for (int i = 0; i < iRowCount; i++)
            {
                if (!string.IsNullOrEmpty(this._arrStringArray[i, iColToCheck]))
                {
                    for (int j = 0; j < iColCount; j++)
                    {
                        if (!string.IsNullOrEmpty(this._arrStringArray[i, j]))
                            newArray[i, j] = string.Copy(this._arrStringArray[i, j]);
                    }
                }
            }

            return newArray;
        }

        public string[,] Copy2DStringArray()
        {
            // GetUpperBound plus one is each dimension's length here, so the copy has the same
            // shape; empty strings become null.
            string[,] target = new string[this._arrStringArray.GetUpperBound(0) + 1, this._arrStringArray.GetUpperBound(1) + 1];
            for (int i = 0; i <= this._arrStringArray.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= this._arrStringArray.GetUpperBound(1); j++)
                {
                    if (!string.IsNullOrEmpty(this._arrStringArray[i, j]))
                        target[i, j] = string.Copy(this._arrStringArray[i, j]);
                }
            }

            return target;
        }

        /// <summary>
        /// Sorts arrMultiStrings rows ascending by column 0, ignoring case, carrying each
        /// arrMultiIntegers row with its string row; keyless rows are filled by later keyed rows,
        /// so keyed rows gather at the top. arrMultiIntegers must have at least as many rows.
        /// </summary>
        public void SortItTwoArrays(ref string[,] arrMultiStrings, ref int[,] arrMultiIntegers)
        {
            int iUpper, i, j, iTest, iSwap, iColCount, iIntColCount, iArrSize;
            string strHold;
            string strCell1, strCell2;
            bool[] blnCanSwap;

            iUpper = arrMultiStrings.GetLength(0);
            blnCanSwap = new bool[iUpper];
            // Marks rows with a column-0 key; kept in step as keys move so later tests need not
            // reread cells.
            for (int idx = 0; idx < iUpper; idx++)
            {
                if (!string.IsNullOrEmpty(arrMultiStrings[idx, 0]))
                    blnCanSwap[idx] = true;
            }

            // Find the correct upper bound based on where Empty cells begin
            for (int idx = iUpper - 1; idx > 0; idx--)
            {
                // The scan stops at index 1, so if no row after row 0 has a key, iUpper keeps the
                // full row count.
                if (blnCanSwap[idx])
                {
                    iUpper = idx + 1;
                    break;
                }
            }

            strHold = string.Empty;
            iSwap = 0;
            iColCount = arrMultiStrings.GetLength(1);
            iIntColCount = arrMultiIntegers.GetLength(1);
            iTest = 0;
            iArrSize = iColCount;
            if (iIntColCount > iArrSize)
                iArrSize = iIntColCount;
            strCell1 = string.Empty;
            strCell2 = string.Empty;

            // Exchange sort: row i takes row j's contents whenever i is keyless or larger, so
            // after the inner loop i holds the smallest remaining key.
            for (i = 0; i < iUpper - 1; i++)
            {
                for (j = (i + 1); j < iUpper; j++)
                {
                    iTest = 0;
                    if (!blnCanSwap[j])
                        continue;

                    // Row i is keyless but j is not: j's filled string cells move into i and
                    // become string.Empty, and the flags change hands at column 0.
                    if (!blnCanSwap[i])
                    {
                        // Simply handle the swapping of cells if nothing in the current string or int array
                        bool hasSwapped = false;
                        for (int z = 0; z < iArrSize; z++)
                        {
                            // Only deal with the str array if it is big enough
                            if ((z < iColCount))
                            {
                                if (!string.IsNullOrEmpty(arrMultiStrings[j, z]))
                                {
                                    hasSwapped = true;
                                    // Need to move it to the empty array slot
                                    arrMultiStrings[i, z] = string.Copy(arrMultiStrings[j, z]);
                                    arrMultiStrings[j, z] = string.Empty;

                                    if (z == 0)
                                    {
                                        blnCanSwap[j] = false;
                                        blnCanSwap[i] = true;
                                    }
                                }
                            }
                            // Only deal with the int array if it is big enough
                            if ((z < iIntColCount))
                            {
                                // Row j's key moves at column 0 first, so hasSwapped is already
                                // true for every int column, and all of j's ints move to i.
                                if (hasSwapped)
                                {
                                    arrMultiIntegers[i, z] = arrMultiIntegers[j, z];
                                    arrMultiIntegers[j, z] = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Upper-case copies make case irrelevant; example: i "beta", j "Alpha"
                        // gives "BETA".CompareTo("ALPHA") > 0, so the rows are exchanged.
                        strCell1 = string.Copy(arrMultiStrings[i, 0]);
                        strCell2 = string.Copy(arrMultiStrings[j, 0]);
                        strCell1 = strCell1.ToUpper();
                        strCell2 = strCell2.ToUpper();

                        // String.CompareTo uses the current culture; equal keys give 0 and are
                        // never exchanged.
                        iTest = strCell1.CompareTo(strCell2);
                        if (iTest > 0)
                        {
                            bool blnSwapInt = false;
                            for (int z = 0; z < iArrSize; z++)
                            {
                                if ((z < iColCount))
                                {
                                    // Two filled cells are swapped, a filled cell facing an empty
                                    // one moves across, and two empty cells stay.
                                    if (!string.IsNullOrEmpty(arrMultiStrings[i, z]))
                                    {
                                        if (!string.IsNullOrEmpty(arrMultiStrings[j, z]))
                                        {
                                            blnSwapInt = true;
                                            strHold = string.Copy(arrMultiStrings[i, z]);
                                            arrMultiStrings[i, z] = string.Copy(arrMultiStrings[j, z]);
                                            arrMultiStrings[j, z] = string.Copy(strHold);

                                            if (z == 0)
                                            {
                                                blnCanSwap[j] = true;
                                                blnCanSwap[i] = true;
                                            }
                                        }
                                        else
                                        {
                                            // Column 0 was already swapped, so row j holds a key
                                            // and the cell moves from i to j.
                                            if (!string.IsNullOrEmpty(arrMultiStrings[j, 0]))
                                            {
                                                arrMultiStrings[j, z] = string.Copy(arrMultiStrings[i, z]);
                                                arrMultiStrings[i, z] = string.Empty;

                                                if (z == 0)
                                                {
                                                    blnCanSwap[j] = true;
                                                    blnCanSwap[i] = false;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(arrMultiStrings[j, 0]))
                                        {
                                            if (!string.IsNullOrEmpty(arrMultiStrings[j, z]))
                                            {
                                                arrMultiStrings[i, z] = string.Copy(arrMultiStrings[j, z]);
                                                arrMultiStrings[j, z] = string.Empty;

                                                if (z == 0)
                                                {
                                                    blnCanSwap[i] = true;
                                                    blnCanSwap[j] = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                if ((z < iIntColCount))
                                {
                                    // Set at column 0, where both keys are filled, so every int
                                    // column of the two rows is exchanged.
                                    if (blnSwapInt)
                                    {
                                        iSwap = arrMultiIntegers[i, z];
                                        arrMultiIntegers[i, z] = arrMultiIntegers[j, z];
                                        arrMultiIntegers[j, z] = iSwap;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
