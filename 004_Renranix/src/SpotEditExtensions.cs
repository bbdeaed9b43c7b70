/*
 * Extension helpers for SpotEdit: one sets a new random GUID string as Uid, and the other makes a
 * deep copy by a JSON round trip.
 */
using Renranix.API.Model;

namespace Renranix
{
    static class SpotEditExtensions
    {
        public static void GenerateNewUid(this SpotEdit spotEdit) {
            spotEdit.Uid = System.Guid.NewGuid().ToString();
        }

        public static SpotEdit CreateCopy(this SpotEdit spotEdit) {
            // The copy keeps the source's Uid.
            var settings = new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore };
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SpotEdit>(
                Newtonsoft.Json.JsonConvert.SerializeObject(spotEdit, settings), settings);
        }
    }
}
