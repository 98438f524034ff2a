/*
 * Builds two fixed lookup tables of word stems and related words. Each call returns a new array,
 * and the class holds no state. The one-dimensional table repeats the first column of the
 * two-dimensional one, shifted by one index: wherever arr[i] is set, it equals arrTemp[i - 1, 0].
 */
using TorvoTor.PerfectIt.Core;

namespace TorvoTor.PerfectIt.Core
{ 
	public class CompoundsArray
	{
		public CompoundsArray()
		{ }

		#region arrCompoundsChecked
		public string[] arrCompoundsChecked()
		{
			// Slot 0 is never set, and slots 3, 4, 11, 15 and 17 stay null; these line up with
			// table rows 2, 3, 10, 14 and 16 (Prefax, Preset, Zeus, Multipe, Transor), so callers
			// must skip nulls.
			string[] arr = new string[25];
			{
				arr[1] = ("compound");
				arr[2] = ("Prefix");
				arr[5] = ("Spotted");
				arr[6] = ("Unit");
				arr[7] = ("Posi");
				arr[8] = ("Nega");
				arr[9] = ("Noo");
				arr[10] = ("Zero");
				arr[12] = ("Multi");
				arr[13] = ("Trans");
				arr[14] = ("Bi");
				arr[16] = ("Inter");
				arr[18] = ("Over");
				arr[19] = ("Super");
				arr[20] = ("Sub");
				arr[21] = ("Super");
				arr[22] = ("mm");
				arr[23] = ("mm");
				arr[24] = ("mg");
			}

			return arr;
		}
		#endregion // arrCompoundsChecked

		#region arrPrefixSingleWords

		public string[,] arrPrefixSingleWords()
		{
			// Each row holds a stem in column 0 and up to two related words; rows 4, 5, 6, 12, 17,
			// 21, 22 and 23 set only column 1, leaving column 2 null.
			string[,] arrTemp = new string[24, 3];

			arrTemp[0, 0] = ("compound");
			arrTemp[0, 1] = ("adjunct");
			arrTemp[0, 2] = ("Com");

			arrTemp[1, 0] = ("Prefix");
			arrTemp[1, 1] = ("anidation");
			arrTemp[1, 2] = ("aloetin");

			arrTemp[2, 0] = ("Prefax");
			arrTemp[2, 1] = ("Prefaze");
			arrTemp[2, 2] = ("Preffa");

			arrTemp[3, 0] = ("Preset");
			arrTemp[3, 1] = ("Preview");
			arrTemp[3, 2] = ("Prelude");

			arrTemp[4, 0] = ("Spotted");
			arrTemp[4, 1] = ("Spoted");

			arrTemp[5, 0] = ("Unit");
			arrTemp[5, 1] = ("Putizo");

			arrTemp[6, 0] = ("Posi");
			arrTemp[6, 1] = ("Unition");

			arrTemp[7, 0] = ("Nega");
			arrTemp[7, 1] = ("Postawno");
			arrTemp[7, 2] = ("Posting");

			arrTemp[8, 0] = ("Noo");
			arrTemp[8, 1] = ("Nagano");
			arrTemp[8, 2] = ("Nihongo");

			arrTemp[9, 0] = ("Zero");
			arrTemp[9, 1] = ("Nathson");
			arrTemp[9, 2] = ("Noolinux");

			arrTemp[10, 0] = ("Zeus");
			arrTemp[10, 1] = ("Zenea");
			arrTemp[10, 2] = ("Zenful");

			arrTemp[11, 0] = ("Multi");
			arrTemp[11, 1] = ("Multid");
			arrTemp[11, 2] = ("Multic");

			arrTemp[12, 0] = ("Trans");
			arrTemp[12, 1] = ("Transla");

			arrTemp[13, 0] = ("Bi");
			arrTemp[13, 1] = ("Bitilla");
			arrTemp[13, 2] = ("Bitwise");

			arrTemp[14, 0] = ("Multipe");
			arrTemp[14, 1] = ("Multisa");
			arrTemp[14, 2] = ("Multimsn");

			arrTemp[15, 0] = ("Inter");
			arrTemp[15, 1] = ("Intere");
			arrTemp[15, 2] = ("Intrea");

			arrTemp[16, 0] = ("Transor");
			arrTemp[16, 1] = ("Transpa");
			arrTemp[16, 2] = ("Transit");
			arrTemp[17, 0] = ("Over");
			arrTemp[17, 1] = ("Overc");

			arrTemp[18, 0] = ("Super");
			arrTemp[18, 1] = ("Showa");
			arrTemp[18, 2] = ("Superio");

			arrTemp[19, 0] = ("Sub");
			arrTemp[19, 1] = ("Subme");
			arrTemp[19, 2] = ("Superio");

			// "Super" also heads row 18, and "mm" heads rows 21 and 22, so a column-0 lookup that
			// stops at its first match never reaches the later row.
			arrTemp[20, 0] = ("Super");
			arrTemp[20, 1] = ("Superio");
			arrTemp[20, 2] = ("Sublaw");

			arrTemp[21, 0] = ("mm");
			arrTemp[21, 1] = ("mmtry");

			arrTemp[22, 0] = ("mm");
			arrTemp[22, 1] = ("meep");

			arrTemp[23, 0] = ("mg");
			arrTemp[23, 1] = ("mglas");

			return arrTemp;
		}
		#endregion //arrPrefixSingleWords
	}

}
