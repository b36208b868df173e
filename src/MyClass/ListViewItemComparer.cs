/*
 * Sorts ListView rows by the text of one column, as a non-generic IComparer. SetComparerMode must
 * run first: it picks the column, chooses whether cells are compared as integers or strings, and
 * sets the direction, which flips when the same column is passed twice in a row. Compare then
 * reads that stored state for every pair of rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyClass
{
    public class ListViewItemComparer : IComparer
    {
        public enum ComparerMode
        {
            String,
            Integer
        }


        /// <summary>
        /// Holds the column from the previous SetComparerMode call. It goes back to -1 after a
        /// second call in a row on the same column, so a third call starts the cycle again.
        /// </summary>
        private int beforeClickColum = -1;
        private int _colum;
        private ComparerMode _sortMode;
        private SortOrder _sortOrder;

        public void SetComparerMode(int colum, ComparerMode sortmode)
        {
            _colum = colum;
            _sortMode = sortmode;

            // On a new column, integer mode starts Descending and switches to Ascending on the
            // repeat call. String mode goes the other way, Ascending and then Descending.
            if (sortmode == ComparerMode.Integer)
            {
                if (colum == beforeClickColum)
                {
                    _sortOrder = SortOrder.Ascending;
                    beforeClickColum = -1;
                }
                else
                {
                    _sortOrder = SortOrder.Descending;
                    beforeClickColum = colum;
                }
            }
            else
            {
                if (colum == beforeClickColum)
                {
                    _sortOrder = SortOrder.Descending;
                    beforeClickColum = -1;
                }
                else
                {
                    _sortOrder = SortOrder.Ascending;
                    beforeClickColum = colum;
                }
            }
        }
        /// <summary>
        /// xとｙを比較する
        /// </summary>
        /// <param name="x">比較するオブジェクト</param>
        /// <param name="y">比較するもうひとつのオブジェクト</param>
        /// <returns>xとyが同じならば0、xがyより小さければ0より小さい数、
        /// xがyより大きければ0より大きい数</returns>
        public int Compare(object x, object y)
        {
            int result;
            //ListViewItemを取得
            System.Windows.Forms.ListViewItem itemx = (System.Windows.Forms.ListViewItem)x;
            System.Windows.Forms.ListViewItem itemy = (System.Windows.Forms.ListViewItem)y;
            //指定された列の値同士を比較して、その結果を返す

            if (itemx.SubItems[_colum].Text == itemy.SubItems[_colum].Text)
            {
                return 0;
            }
            else if (itemx.SubItems[_colum].Text == "")
            {
                return int.MaxValue;
            }
            else if (itemy.SubItems[_colum].Text == "")
            {
                // Empty cells get extreme values instead of a parsed difference. int.MinValue + 1
                // is the exact negative of int.MaxValue, so the Descending negation below swaps
                // the two without overflowing.
                return int.MinValue + 1;
            }

            switch (_sortMode)
            {
                case ComparerMode.Integer:
                    int tempi;
                    // Integer mode returns x minus y, and text that does not parse counts as 0.
                    // For example, "12" against "5" gives 7, which becomes -7 when Descending.
                    if (int.TryParse(itemx.SubItems[_colum].Text, out tempi))
                    {
                        result = tempi;
                    }
                    else { result = 0; }

                    if (int.TryParse(itemy.SubItems[_colum].Text, out tempi))
                    {
                        result -= tempi;
                    }


                    break;
                case ComparerMode.String:
                    result = string.Compare(itemx.SubItems[_colum].Text, itemy.SubItems[_colum].Text);
                    break;
                default:
                    result = 0;
                    break;
            }
            if (_sortOrder == System.Windows.Forms.SortOrder.Descending)
                //降順の場合は、結果を正負逆転させる
                result = -result;


            return result;
        }
    }
}
