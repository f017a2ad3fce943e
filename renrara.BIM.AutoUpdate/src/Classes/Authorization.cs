/*
 * Holds the fields of a token response, including its expiry, and builds an HTTP Authorization
 * header value from the token type and the token.
 */
namespace AutoUpdate.Classes {
    using System;


    public class Authorization {

        public string Token { get; set; }

        public string TokenType { get; set; }

        public string ExpiresIn { get; set; }

        public DateTime ExpiresAt { get; set; } = DateTime.MinValue;

        public bool Active { get; set; }

        public string ClientID { get; set; }

        public long Expires { get; set; }

        public long IAT { get; set; }

        public string ISS { get; set; }

        public string JTI { get; set; }

        /// <summary>
        /// A null part becomes empty, so the separating space always stays.
        /// </summary>
        public string ToAuthorizationHeader() => TokenType + " " + Token;
    }
}
