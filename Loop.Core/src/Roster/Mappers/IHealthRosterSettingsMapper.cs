/*
 * Collapses a flat list of setting DTOs into a single HealthRosterSettings object, which several
 * duty and leave mappers take as input.
 */
using Loop.Core.Roster.Dto.HealthRoster.Settings;
using Loop.Core.Roster.Models.HealthRoster;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface IHealthRosterSettingsMapper
    {
        HealthRosterSettings MapHealthRosterSettings(List<HealthRosterSettingDto> settings);
    }
}
