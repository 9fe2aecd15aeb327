/*
 * Plain record of one work contract, with type, posting, two contract names and validity dates
 * held as strings rather than DateTime.
 */
namespace Loop.Core.Roster.Models.Personal
{
    public class WorkContractsModel
    {
        public string Type { get; set; }

        public string Posting { get; set; }

        public string ValidFrom { get; set; }

        public string ValidTo { get; set; }

        public string EnterpriseWorkContractName { get; set; }

        public string GradeWorkContractLongName { get; set; }
    }
}
