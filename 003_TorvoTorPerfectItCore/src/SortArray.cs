using System;
using System.Data;

namespace TorvoTor.PerfectIt.Core
{
    public class SortArray
    {
        public SortArray()
        {
        }
        public static void Sort<T>(T[,] array, int sortCol, string order)
        {
            int col = array.GetLength(1); //Number of Columns (width)
            int row = array.GetLength(0); //Number of Rows (height)

            if (sortCol >= col || sortCol < 0) //If the sorted column is out of range
                throw new ArgumentOutOfRangeException("Reference", "Can't sort on nonexistant column."); //we throw an exception

            DataTable tab = new DataTable();
            DataRow[] foundRows;
            for (int c = 0; c < col; c++) //Creating DataTable
                tab.Columns.Add(new DataColumn(c.ToString(), typeof(T)));


            for (int r = 0; r < row; r++) //Filling datatable
            {
                DataRow rowToAdd = tab.NewRow();
                for (int c = 0; c < col; c++) rowToAdd[c] = array[r, c];
                tab.Rows.Add(rowToAdd);
            }


            foundRows = tab.Select(string.Empty, sortCol.ToString() + " " + order); //Sorting the datatable

            for (int r = 0; r <= foundRows.GetUpperBound(0); r++)
            {  //Now I recover the line in the good order
                DataRow dr = foundRows[r];
                
                for(int c= 0; c<col;c++) array[r,c] = dr[c] is DBNull ? default(T) : (T)dr[c]; //Loading the sorted line in the 2D
            }

            tab.Dispose();

        }
    }
}
