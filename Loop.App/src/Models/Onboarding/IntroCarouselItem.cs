namespace Loop.App.Models.Onboarding
{
    /// <summary>
    /// One slide of the onboarding carousel.
    /// </summary>
    public class IntroCarouselItem
    {
        public string IconSource { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
