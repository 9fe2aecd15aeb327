namespace Loop.Presentation
{
    /// <summary>
    /// Routes of the presentation screens that are named by a constant rather than a literal. The
    /// installer registers the pages under these values and the navigators go to them.
    /// </summary>
    public static class NavigationRoutes
    {
        public static string AddAllowance => "AddAllowance";
        public static string AllowanceActions => "AllowanceActions";
        public static string AllowanceReasons => "AllowanceReasons";
        public static string AllowanceRatesPopup => "AllowanceRatesPopup";
        public static string AvailableBankDuties => "AvailableBankDutiesPage";
        public static string SelectUnitStatusPopup => "SelectUnitStatusPopupPage";
    }
}
