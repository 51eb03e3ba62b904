/*
 * Holds a width, height and extra note as a Unity dropdown option whose label is built from them.
 */
using System;
using UnityEngine.UI;

namespace Assets.Game.Scripts.Resolution
{
    [Serializable]
    class ResolutionData : Dropdown.OptionData
    {
        public int ResX;
        public int ResY;
        public string AdditionalInfo;

        public ResolutionData(int x, int y, string info = "")
        {
            ResX = x;
            ResY = y;
            AdditionalInfo = info;
            // The label is set once here, so later field changes don't update it; 1920, 1080 with
            // no info gives "1920 x 1080 | ".
            text = ToString();
        }

        public override string ToString()
        {
            return string.Format("{0} x {1} | {2}", ResX, ResY, AdditionalInfo);
        }
    }
}
