using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilz
{
/// <summary>
/// Extentions for a combobox
/// </summary>
    public static class ComboboxExtensions
    {
        /// <summary>
        /// Copy one combobox to another
        /// </summary>
        /// <param name="cbox"></param>
        /// <param name="CopyFrom"></param>
        /// <param name="setSelectedIndex"></param>
        public static void CopyItems(this ComboBox cbox, ComboBox CopyFrom, bool setSelectedIndex = true)
        {
            // The same item objects are added, not copies.
            cbox.Items.Clear();
            foreach (var item in CopyFrom.Items)
                cbox.Items.Add(item);
            // Both lists now have the same count, so the index is valid. -1 leaves no selection.
            if (setSelectedIndex)
                cbox.SelectedIndex = CopyFrom.SelectedIndex;

        }
        /// <summary>
        /// Get Items as a list from a combobox
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cbox"></param>
        /// <returns></returns>
        public static List<T> GetItemsList<T>(this  ComboBox cbox)
        {
            List<T> items = new List<T>();
            // The foreach cast throws InvalidCastException if any item is not a T.
            foreach (T item in cbox.Items)
            {
                items.Add(item);
            }
            return items;
        }


    }
}
