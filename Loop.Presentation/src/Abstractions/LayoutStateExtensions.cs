/*
 * Readable checks on LayoutState, one per enum value and each a plain equality test, plus one
 * combined check.
 */
namespace Loop.Presentation.Abstractions
{
    public static class LayoutStateExtensions
    {
        /// <summary>
        /// True for None or Success only; Loading, Saving, Error, Empty and Custom all give false.
        /// </summary>
        public static bool IsDefaultOrSuccess(this LayoutState state) => state.IsDefault() || state.IsSuccess();
        public static bool IsDefault(this LayoutState state) => state == LayoutState.None;
        public static bool IsLoading(this LayoutState state) => state == LayoutState.Loading;
        public static bool IsSaving(this LayoutState state) => state == LayoutState.Saving;
        public static bool IsSuccess(this LayoutState state) => state == LayoutState.Success;
        public static bool IsError(this LayoutState state) => state == LayoutState.Error;
        public static bool IsEmpty(this LayoutState state) => state == LayoutState.Empty;
        public static bool IsCustom(this LayoutState state) => state == LayoutState.Custom;
    }
}
