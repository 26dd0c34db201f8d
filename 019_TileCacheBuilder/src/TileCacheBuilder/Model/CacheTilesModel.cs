/*
 * Holds the settings and progress state of a tile-caching run as bindable properties, raising
 * PropertyChanged through SetProperty only when a value actually changes. Setting StartLevelString
 * parses a level/column/row code into Level, MaxLevel, StartColumn and StartRow. TilesToLoad is
 * derived from the level range and the number of selected layers, and is re-announced when
 * MaxLevel is set or the layer list changes; EstimatedSize scales that count.
 */
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.Linq;


namespace TileCacheBuilder.Model
{
    public class CacheTilesModel : INotifyPropertyChanged
    {
        public BindingList<LayerInfo> LayersToCache { get; set; } = new BindingList<LayerInfo>();

        public CacheTilesModel()
        {
            // BindingList raises ListChanged for additions and removals and, because LayerInfo
            // implements INotifyPropertyChanged, for Selected toggles too, so each of these
            // refreshes TilesToLoad. The handler is attached only to the list that exists at
            // construction.
            LayersToCache.ListChanged += OnTilesListChanged;
        }

        public string CacheFolder
        {
            get { return _CacheFolder; }
            set { SetProperty(ref _CacheFolder, value, "CacheFolder"); }
        }

        public string ProgressLayer
        {
            get { return _ProgressLayer; }
            set { SetProperty(ref _ProgressLayer, value, "ProgressLayer"); }
        }

        public string ProgressColumnRow
        {
            get { return _ProgressColumnRow; }
            set { SetProperty(ref _ProgressColumnRow, value, "ProgressColumnRow"); }
        }

        public int ProgressTotal
        {
            get { return _ProgressTotal; }
            set { SetProperty(ref _ProgressTotal, value, "ProgressTotal"); }
        }

        public int ProgressCurrent
        {
            get { return _ProgressCurrent; }
            set { SetProperty(ref _ProgressCurrent, value, "ProgressCurrent"); }
        }

        public int Level
        {
            get { return _Level; }
            set { SetProperty(ref _Level, value, "Level"); }

        }

        public int MaxLevel
        {
            get { return _MaxLevel; }
            // TilesToLoad depends on MaxLevel, so it is announced on every set, even when MaxLevel
            // itself is unchanged.
            set { SetProperty(ref _MaxLevel, value, "MaxLevel"); OnPropertyChanged("TilesToLoad"); }
        }

        public int StartColumn
        {
            get { return _StartColumn; }
            set { SetProperty(ref _StartColumn, value, "StartColumn"); }
        }

        public int StartRow
        {
            get { return _StartRow;  }
            set { SetProperty(ref _StartRow, value, "StartRow"); }
        }

        public string StartLevelString
        {
            get { return _StartLevelString; }
            set
            {
                // The raw string is stored and announced before it is parsed, so it is kept even
                // when the parsing below throws.
                SetProperty(ref _StartLevelString, value, "StartLevelString");

                // The first character is skipped whatever it is, and the rest is split on C and R;
                // for "Z5C10R20" the pieces are 5, 10 and 20. A null or empty string throws here,
                // before the length check.
                var pre = _StartLevelString.Substring(1).Split(new char[] { 'C', 'R' });

                if (pre.Length != 3)
                    throw new System.Exception("Invalid Level/Start Position string entered");

                var lvl = System.Convert.ToInt32(pre[0]); // level

                // Caches three levels below the start level, capped at 19: level 5 gives 8, level
                // 17 gives 19.
                var maxLvl = lvl + 3;

                if (maxLvl > 19)
                    maxLvl = 19;

                // Level must be set before MaxLevel, because the MaxLevel setter announces
                // TilesToLoad, and that recount should see the new pair.
                Level = lvl;
                MaxLevel = maxLvl;

                StartColumn = System.Convert.ToInt32(pre[1]); // column
                StartRow = System.Convert.ToInt32(pre[2]); // row
            }
        }
        public bool OverwritteCache
        {
            get { return _OverwritteCache; }
            set { SetProperty(ref _OverwritteCache, value, "OverwritteCache"); }
        }
        public bool AbortCaching
        {
            get { return _AbortCaching; }
            set { SetProperty(ref _AbortCaching, value, "AbortCaching"); }
        }

        public int TilesToLoad
        {
            get
            {
                // For Level 5 and MaxLevel 6, sum starts at 29, adds 12 and then 48 to reach 89,
                // and with two selected layers the result is 178. If MaxLevel is below Level, the
                // loop is skipped and only Level + 24 is counted per layer.
                var sum = Level + 24;
                var mult = 12;

                for (var i = Level; i <= MaxLevel; i++)
                {
                    sum += mult;
                    mult = mult * 4;
                }

                return sum * LayersToCache.Count(v => v.Selected);
            }
        }

        public double EstimatedSize
        {
            // For 178 tiles this gives 10.68.
            get { return System.Math.Round(TilesToLoad * 0.06, 2); }
        }

        protected bool SetProperty<T>(ref T storage, T value, string propertyName = null)
        {
            // Object.Equals treats two nulls as equal, so an unchanged value raises no event and
            // returns false.
            if (Object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnTilesListChanged(object sender, ListChangedEventArgs e)
        {
            OnPropertyChanged("TilesToLoad");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private string _CacheFolder;
        private string _ProgressLayer;
        private string _ProgressColumnRow;
        private int _ProgressTotal;
        private int _ProgressCurrent;
        private int _Level;
        private int _MaxLevel;
        private int _StartColumn;
        private int _StartRow;
        private string _StartLevelString;
        private bool _OverwritteCache;
        private bool _AbortCaching;
    }
}
