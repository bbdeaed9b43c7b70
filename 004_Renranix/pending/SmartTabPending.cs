// Temporary: stands in for SmartTab and RenranixObjectUI, which RenranixManager and RenranixSDK
// name, until the SmartTab issue brings SmartTab*.cs and Ui/** into the build. Delete it then.
using Renranix.API.Model;
using Renranix.Statistics;
using UnityEngine;

namespace Renranix
{
    public class SmartTab : MonoBehaviour
    {
        internal static SmartTab Create(Transform parent, SessionInfo gameSession, bool enabledOnStart)
        {
            return null;
        }

        internal void AddAsset(Asset asset)
        {
        }
    }
}

namespace Renranix.Ui
{
    internal class RenranixObjectUI : MonoBehaviour
    {
        public void SetData(RenranixStatisticalData statData)
        {
        }
    }
}
