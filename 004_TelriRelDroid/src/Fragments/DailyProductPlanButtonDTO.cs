using Android.Widget;

namespace TelriRel.Droid.Fragments
{
    /// <summary>
    /// Pairs a daily product plan button's image with its normal and active icons.
    /// </summary>
    internal class DailyProductPlanButtonDTO
    {
        public int ActiveResource { get; set; }
        public int DefaultResource { get; set; }
        public ImageView ImageView { get; set; }
    }
}
