/*
 * The root of a nested location view: Sites lists LocationViewSite entries, which in turn hold
 * roster locations, activities, duties and assignments.
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationView
        {
                public LocationView()
                {
                }
                /// <summary>
                /// Omitting the argument leaves Sites null.
                /// </summary>
                public LocationView(IList<LocationViewSite> sites = default(IList<LocationViewSite>))
                {
                        this.Sites = sites;
                }
                [JsonProperty(PropertyName = "sites")]
                public IList<LocationViewSite> Sites {get;set;}
        }
}
