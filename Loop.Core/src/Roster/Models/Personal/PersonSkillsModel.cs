/*
 * Plain record of one skill with name, cluster, type and validity dates kept as text, not
 * DateTime.
 */
namespace Loop.Core.Roster.Models.Personal
{
    public class PersonSkillsModel
    {
        public string Name { get; set; }

        public string Cluster { get; set; }

        public string Type { get; set; }

        public string ValidFrom { get; set; }

        public string ValidTo { get; set; }

    }
}
