// Stand-in for the ad plug-in's request type, not the plug-in's own code: it keeps what its builder was given.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public List<string> Keywords { get; private set; }
        public Gender Gender { get; private set; }
        public DateTime? Birthday { get; private set; }
        public bool? TagForChildDirectedTreatment { get; private set; }
        public Dictionary<string, string> Extras { get; private set; }

        public class Builder
        {
            readonly AdRequest request = new AdRequest { Keywords = new List<string>(), Extras = new Dictionary<string, string>() };

            public Builder AddKeyword(string keyword) { request.Keywords.Add(keyword); return this; }
            public Builder SetGender(Gender gender) { request.Gender = gender; return this; }
            public Builder SetBirthday(DateTime birthday) { request.Birthday = birthday; return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { request.TagForChildDirectedTreatment = tag; return this; }
            public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
            /// <summary>
            /// Build returns the builder's one request, so later builder calls still change it. The
            /// plug-in's Build makes a new request each time.
            /// </summary>
            public AdRequest Build() { return request; }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
