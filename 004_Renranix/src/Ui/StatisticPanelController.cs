/*
 * Fills the debug panel's text fields from one statistics snapshot; RenranixObjectUI calls
 * SetStatInfo on each update while the panel is shown.
 */
using Renranix.Statistics;
using UnityEngine;
using UnityEngine.UI;

namespace Renranix.Ui
{
    public class StatisticPanelController : MonoBehaviour
    {
        public GameObject Panel;

        public Text CurrDist;
        public Text CurrAreaObjGeometric;
        public Text CurrAreaObjPixels;
        public Text CurrAreaBoxPixels;
        public Text AverageAreaObj;
        public Text AverageVisiblePart;
        public Text TimeVisible;
        public Text TimeInCenter;
        public Text BrandedAssetLoading;

        internal void SetStatInfo(RenranixStatisticalData statInfo)
        {
            // Area and visible-part values are multiplied by 100 to display as percentages, so
            // 0.125 shows as 12.5. Distance and times are shown unscaled.
            const float percentage = 100f;
            // ToString uses the current culture, so decimal separators follow the device locale.
            CurrDist.text = statInfo.CurrentDistance.ToString();
            CurrAreaObjGeometric.text = (statInfo.CurrentAreaBoxGeometricCalc*percentage).ToString();
            CurrAreaObjPixels.text = (statInfo.CurrentAreaObjPixels * percentage).ToString();
            CurrAreaBoxPixels.text = (statInfo.CurrentAreaBoxPixels * percentage).ToString();
            AverageAreaObj.text = (statInfo.AverageOnScreenAreaForPeriod * percentage).ToString();
            AverageVisiblePart.text = (statInfo.AverageVisiblePartForPeriod*percentage).ToString();

            TimeVisible.text = statInfo.TimeVisible.ToString();
            TimeInCenter.text = statInfo.TimeInCenter.ToString();
            BrandedAssetLoading.text = statInfo.BrandedAssetLoading.ToString();
        }
    }
}
