// Stand-in for Java.Util.Date: an instant as milliseconds since 1970 (UTC).
namespace Java.Util
{
    public class Date : Java.Lang.Object
    {
        public Date(long time)
        {
            Time = time;
        }

        public long Time { get; set; }
    }
}
