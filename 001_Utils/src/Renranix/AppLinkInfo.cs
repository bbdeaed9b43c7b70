/*
 * Plain mutable holder for an app identifier and a schema string, exposed through get and set
 * properties.
 */
using UnityEngine;

namespace Renranix {
    public class AppLinkInfo {
        string appId;
        string schema;

        public string AppId {
            get => appId;
            set => appId = value;
        }
        public string Schema {
            get => schema;
            set => schema = value;
        }
    }
}
