/*
 * Holds an address as city, district, house number, street and suffix or street type, and converts
 * between the last three parts and one street string. GetFullStreetName joins those three parts
 * with spaces and gives null when they are all empty. SetFromFullStreetName reverses this: it
 * clears the parts, splits the input on spaces and assigns tokens by count and position. It can
 * shorten the last token through GetSuffix when a length limit is given.
 */
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Hansen.Entities
{
    internal class HansenAddressInfo
    {
        public HansenAddressInfo()
        {
        }

        public string City { get; set; }

        public string District { get; set; }
        
        public string Street { get; set; }

        public string HouseNumber { get; set; }

        public string SuffixOrStreetType { get; set; }

        public string GetFullStreetName()
        {
            // Null parts become empty text and Trim removes the outer spaces they leave, e.g.
            // null, "Main", "ST" gives "Main ST".
            var result = $"{this.HouseNumber} {this.Street} {this.SuffixOrStreetType}".Trim();
            if (result == string.Empty)
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// All three parts are cleared first, so a null input leaves the address empty. Splitting
        /// is on spaces, and repeated spaces inside the name give no empty tokens.
        /// </summary>
        public void SetFromFullStreetName(string fullStreetName, int? suffixLenght)
        {
            this.HouseNumber = null;
            this.Street = null;
            this.SuffixOrStreetType = null;

            if (fullStreetName == null)
            {
                return;
            }

            var trimedByInPlace = fullStreetName.Trim();
            var splitedByInPlace = trimedByInPlace.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

            // With three or more tokens the first is the house number, the last the suffix and the
            // rest the street, e.g. "12 Old Mill Road" with limit 2 gives "12", "Old Mill", "Ro".
            if (splitedByInPlace.Length >= 3)
            {
                this.HouseNumber = splitedByInPlace[0];
                // Shortening happens only when a limit is given and the last token is longer than
                // it; a token of equal or shorter length is kept whole.
                if (suffixLenght.HasValue && splitedByInPlace[splitedByInPlace.Length - 1].Length > suffixLenght)
                {
                    this.SuffixOrStreetType = this.GetSuffix(splitedByInPlace[splitedByInPlace.Length - 1], suffixLenght.Value);
                }
                else
                {
                    this.SuffixOrStreetType = splitedByInPlace[splitedByInPlace.Length - 1];
                }

                // Skip(1).Take(Length - 2) keeps only the middle tokens, e.g. four tokens give the
                // second and third.
                this.Street = string.Join(" ", splitedByInPlace.Skip(1).Take(splitedByInPlace.Length - 2)).Trim();
            }
            else if (splitedByInPlace.Length == 2)
            {
                int fakeIntResult;
                // With two tokens, whichever parses as an int becomes the house number, the first
                // token being tried first; "Main 12" gives house "12" and street "Main".
                if (int.TryParse(splitedByInPlace[0], out fakeIntResult))
                {
                    this.HouseNumber = splitedByInPlace[0];
                    this.Street = splitedByInPlace[1];
                }
                else if (int.TryParse(splitedByInPlace[1], out fakeIntResult))
                {
                    this.HouseNumber = splitedByInPlace[1];
                    this.Street = splitedByInPlace[0];
                }
                else
                {
                    // Neither token parses as an int, e.g. "12A Main", so the whole untrimmed
                    // input becomes the street.
                    this.Street = fullStreetName;
                }
            }
            else
            {
                // One token, or none for an all-space input, also stores the untrimmed input as
                // the street.
                this.Street = fullStreetName;
            }
        }

        private string GetSuffix(string suffixFullName, int maxLength)
        {
            // "Street" in any letter case maps to "ST"; other tokens are cut to maxLength, which
            // is in range because callers pass only tokens longer than the limit.
            if (string.Equals(suffixFullName, "Street", System.StringComparison.OrdinalIgnoreCase))
            {
                return "ST";
            }

            return suffixFullName.Substring(0, maxLength);
        }
    }
}
