/*
 * Declares one conversion that turns a location roster view into site models for one person on a
 * given date.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Location;
using System;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface ILocationRosterMapper
    {
        /// <summary>
        /// The features and the canShowOtherPeoplesGrade flag are passed with each call, alongside
        /// the person id and date, rather than held by the mapper.
        /// </summary>
        IEnumerable<SiteModel> MapLocationRoster(LocationView myRoster, 
                                                        string personId, 
                                                        DateTime on, 
                                                        AppFeatures appFeatures, 
                                                        bool canShowOtherPeoplesGrade);
    }
}
