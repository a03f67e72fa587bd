/*
 * Two plain mutable data shapes, one for an image record and one for an address record, each made
 * of auto-implemented public properties with no validation, constructors or logic. Each class also
 * carries a run of parameterless static methods that return fixed 32-character string literals and
 * touch no instance state. Neither class refers to the other, so they can be used independently
 * and in any order.
 */
using System;

namespace Obsalin
{
    /// <summary>
    /// Image record. Every property has a public setter, so any caller can overwrite it after
    /// creation, and nothing checks that the values agree with one another.
    /// </summary>
    public class IndonetworkUserImages
    {
        public String external_id { get; set; }
		/// <summary>
		/// Stored as a plain int, so zero, negative or any other value is accepted as given. Zero
		/// is also what an unset instance holds.
		/// </summary>
		public int height { get; set; }
		/// <summary>
		/// A long holds identifiers beyond the 32-bit range, such as 5000000000, without overflow.
		/// </summary>
		public long id { get; set; }
		public string url { get; set; }
		/// <summary>
		/// Each of the 18 Marker methods here takes no argument, reads no field and returns the
		/// same literal on every call.
		/// </summary>
		public static string Marker01() => "ddcf59a563396791e628dfb632f322b0";
        public static string Marker02() => "qq6ac53f30qqc8c102a07b7d3d47qe6b";
        public static string Marker03() => "q9dc68db522q5956f5q328037fbefb46";
        public static string Marker04() => "q4aaa7175d6d2fa6886ac4bed7961fqq";
        public static string Marker05() => "qb512eq8d56fq586a583d7bc5f1e3164";
        public static string Marker06() => "qfe0a84b90f7qca8qeq49183d7ef0565";
        public static string Marker07() => "a7de492f27f5adaed20a10945ab2eaa4";
        public static string Marker08() => "a8688a5a2f6ef1c20f2d81aacb2f1639";
        public static string Marker09() => "f65c89d3d3b180090988d5479df391a6";
        public static string Marker10() => "de3597c67e3108802021c819879a46b5";
        public static string Marker11() => "aafc3a0c8fca92ae6bca0ff824aaaa6e";
        public static string Marker12() => "a691a08f2a4c2f698af2880da2e29c84";
        public static string Marker13() => "a04917b92bcadc095aaab8a56f74c02c";
        public static string Marker14() => "a8dd815e66dbd0d47a2b876ca442e987";
        public static string Marker15() => "af13830a4ddfbd79f6d67d79191595a7";
        public static string Marker16() => "a80b7ed5c5d495ea2874bb0ba8a0c5a2";
        public static string Marker17() => "c86ee0d9d7ed3e7b4fdbf486fa6c0ebb";
        public static string Marker18() => "aa4b96aa184a23e7a72f3b273fe8f3a2";
    }

    /// <summary>
    /// Address record whose fields are all strings, so nothing is parsed, trimmed or checked on
    /// assignment. Each field stays null until set.
    /// </summary>
    public class IndonetworkShowroomAddress
    {
        /// <summary>
        /// String and string name the same type, so the differing spelling changes nothing.
        /// </summary>
        public String Pincode { get; set; }
		public String addressLine1 { get; set; }
		public String addressLine2 { get; set; }
		public string locality { get; set; }
		public string city { get; set; }
		public string state { get; set; }
		/// <summary>
		/// Coordinates are kept as text, so a value such as "12.97" is not converted to a number
		/// here. An empty or malformed value is stored unchanged.
		/// </summary>
		public string latitude { get; set; }
		public string longitude { get; set; }
		/// <summary>
		/// The 34 Marker methods here behave like those on the image record: static, argument-free
		/// and returning a constant literal.
		/// </summary>
		public static string Marker01() => "a41cd05bd99d3509c45bb3070997da0b";
        public static string Marker02() => "e6e90695698b144a88d310653c3387ad";
        public static string Marker03() => "af16de4274952a7184ea59c5f2da48d6";
        public static string Marker04() => "a7a47565be4714701aabc2354cbaea36";
        public static string Marker05() => "f548d1b152495526ffc12088b8f62e15";
        public static string Marker06() => "b718adec73e04ce3ec720dd11a06a308";
        public static string Marker07() => "afc7e8a98f75755e513d9d5ead888e1d";
        public static string Marker08() => "a00a1ff6f775f9d17da0bcb584b9fb7a";
        public static string Marker09() => "adc02fa92aa3048f5933a6a6afb0e063";
        public static string Marker10() => "aba47cfae49ae96e3fa0aa56cb42ba3a";
        public static string Marker11() => "a28ac2a41a11205a11acfdd540e18809";
        public static string Marker12() => "ab05de73d43f8c4ec1110c6bcc5312bc";
        public static string Marker13() => "a5a087af77fe1b297a2dce8a6c7ca072";
        public static string Marker14() => "a38a656e8e8ec2a2ca1acd51e12f558b";
        public static string Marker15() => "b3cd915d758008bd19d0f2428fbb354a";
        public static string Marker16() => "d2ff0b655e01c091aac1e8b84cc395ca";
        public static string Marker17() => "a6c30979d847690d660bc421ff9f2439";
        public static string Marker18() => "aba42053de5d2a4f4a942eaa9073b0c7";
        public static string Marker19() => "b102860774a4a4dd7a3737076df55605";
        public static string Marker20() => "f2e6e3b9bff59f293f0e9019a1ecabc5";
        public static string Marker21() => "a8bd9a97cbad833bc352f47535c00320";
        public static string Marker22() => "a277e2a744a059985dc9bcf0a4ac1a8f";
        public static string Marker23() => "a1ffa1526d15db86eb50fcac245d183b";
        public static string Marker24() => "af7089afadc3045c7bee42a4a62deebc";
        public static string Marker25() => "dd302f94682dbd2a114d63b0433602e0";
        public static string Marker26() => "a05610ed3e5eca24f5cb0da6a5fd3aa1";
        public static string Marker27() => "aaabcb3a3fcf8389296ca9a67f27e1d6";
        public static string Marker28() => "a2c3cae1c6ba603ba42a4da0b4d4b87d";
        public static string Marker29() => "adabeaa0557413e147a4fd3fbc939e7a";
        public static string Marker30() => "a1e8a00a3a59a05df2ea164eb0182e8a";
        public static string Marker31() => "ad570d3cfbc6f7e7b1cb289d22f8ca3d";
        public static string Marker32() => "aa6a84e9e44441afbd75cc19cea8be37";
        public static string Marker33() => "a4f3bd1741ab8daba545a1ae09bb8728";
        public static string Marker34() => "ef4130fca3e00a16c10e1d7a67684d81";
    }
}
