using System;

namespace AllCharsNS
{
    /// <summary>
    /// Indicates that the application will expire after the provided date.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ApplicationExpiry : Attribute
    {
        private DateTime expiryDate;

        /// <summary>
        /// Month and day must form a valid date or the DateTime constructor throws.
        /// </summary>
        public ApplicationExpiry(int year, int month, int day)
        {
            expiryDate = new DateTime(year, month, day);
        }

        public DateTime ExpiryDate
        {
            get{ return expiryDate; }
        }
    };
}
