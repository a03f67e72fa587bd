/*
 * Plain data classes that Json.NET fills by matching property names to JSON keys. OlxUser wraps a
 * user record under data, and that record nests an image array and a showroom address.
 */
using Newtonsoft.Json;

namespace Obsalin
{
    public class OlxUser
    {
        public OlxUserData data { get; set; }
    }


    public class OlxUserData
    {
        public string about { get; set; }
        public bool anonymous { get; set; }
        public bool has_phone { get; set; }
        public int id { get; set; }
        public OlxUserImages[] images { get; set; }
        public bool is_banned { get; set; }
        public bool is_business { get; set; }
        public bool is_phone_visible { get; set; }
        public string lang { get; set; }
        /// <summary>
        /// Typed as object, so Json.NET stores whatever token the payload has here, such as an
        /// array or object token, and leaves its shape to the caller.
        /// </summary>
        public object locations { get; set; }
        public string name { get; set; }
        public bool name_provided { get; set; }
        public string phone { get; set; }
        public OlxShowroomAddress showroom_address { get; set; }
        public string verification_status { get; set; }
    }

    public class OlxUserImages
    {
        public string external_id { get; set; }
        public int height { get; set; }
        /// <summary>
        /// Image ids are long, unlike the int user id, so larger values still deserialize.
        /// </summary>
        public long id { get; set; }
        public string url { get; set; }
    }

    public class OlxShowroomAddress
    {
        /// <summary>
        /// Json.NET matches names case-insensitively by default, so this capitalized property still
        /// binds a lowercase key.
        /// </summary>
        public string Pincode { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string locality { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        /// <summary>
        /// Coordinates stay strings, so any numeric parsing falls to the reader.
        /// </summary>
        public string latitude { get; set; }
        public string longitude { get; set; }
    }
}
