/*
 * Contract for getting the cached list of usable system fonts.
 */
using MovieMaker.Models.CustomerListBoxModel;
using System.Collections.Generic;

namespace MovieMaker.DataCache.Interfaces
{
    public interface ISystemFont
    {
        IList<CoustomerComboBoxItem> GetSystemFont();
    }
}
