/*
 * Holds the credentials sent with every service call, plus an optional paxfile number and a status
 * string that starts as "Open". The constructors chain, so callers can give only the credentials,
 * or the credentials plus a number and a completion flag.
 */
using System.Runtime.Serialization;

namespace ALLATRO.OutlookAddin.WcfServices
{
    [DataContract]
    public class TBRequest
    {
        /// <summary>
        /// The initializer runs for objects built by any constructor, so Status is "Open" unless
        /// the completion constructor or the setter changes it.
        /// </summary>
        private string _status = "Open";

        public TBRequest()
        {
        }

        public TBRequest(string username, string password)
            : this()
        {
            Username = username;
            Password = password;
        }

        public TBRequest(string username, string password, int paxfileNumber, bool isCompleted = false)
            : this(username, password)
        {
            PaxfileNumber = paxfileNumber;
            Status = isCompleted ? "Completed" : "Open";
        }


        [DataMember(Name = "Username", Order = 0, IsRequired = true)]
        public string Username { get; private set; }

        [DataMember(Name = "Password", Order = 1, IsRequired = true)]
        public string Password { get; private set; }

        /// <summary>
        /// Not required on the wire; the two-argument constructor leaves it at 0.
        /// </summary>
        [DataMember(Name = "PaxfileNumber", Order = 2, IsRequired = false)]
        public int PaxfileNumber { get; private set; }

        [DataMember(Name = "Status", Order = 3, IsRequired = false)]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
