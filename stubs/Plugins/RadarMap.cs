// Stand-in for the SpringGUI chart plug-in: RadarMap (a UI graphic that draws a radar chart of the
// data injected into it; here it holds the data and draws nothing) and the data/setting types that
// the SpringGUI interfaces in src/SpringGUI/EnumExType.cs name.
using System.Collections.Generic;
using UnityEngine.UI;

namespace SpringGUI
{
    public class RadarMap : Graphic
    {
        internal readonly List<object> data = new List<object>();

        // The new data replaces what was injected before.
        public void Inject<T>(IList<T> data)
        {
            this.data.Clear();
            foreach (T item in data)
                this.data.Add(item);
        }

        // Tears the map down: its data and its object go.
        public void My_OnDestroy()
        {
            data.Clear();
            Destroy(gameObject);
        }
    }

    public class RadarBaseData
    {
    }

    public class LineChartData
    {
    }

    public class sgSettingBase
    {
    }

    public class BarChartSetting
    {
    }

    public class BarChartData
    {
    }
}
