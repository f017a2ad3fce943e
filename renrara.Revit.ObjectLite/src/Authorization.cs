using System;

namespace renrara.Revit.ObjectLite {
    public class Authorization {
        /// <summary>
        /// Token retrieved from Header
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Bearer
        /// </summary>
        public string TokenType { get; set; }
        /// <summary>
        /// Expires In
        /// </summary>
        public string ExpiresIn { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue until a caller sets it.
        /// </summary>
        public DateTime ExpiresAt { get; set; } = DateTime.MinValue;
        public bool Active { get; set; }
        public string ClientID { get; set; }
        public Int64 Expires { get; set; }
        public Int64 IAT { get; set; }
        public string ISS { get; set; }
        public string JTI { get; set; }

        public Authorization() {}

        /// <summary>
        /// Joins type and token with one space, e.g. TokenType "Bearer" and Token "abc" give
        /// "Bearer abc". A null part is treated as empty.
        /// </summary>
        public string ToAuthorizationHeader() {
            //jwt token in format {tokenType} {token} - example Bearer token
            return TokenType + " " + Token;
        }
    }
}
