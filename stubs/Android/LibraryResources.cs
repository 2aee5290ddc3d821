// Stand-in for the generated Resource classes of the Android libraries the app was built with
// (PCLStorage, Xamarin.Forms.Labs.Droid): the fields the app's Resource.UpdateIdValues gives
// the app's ids to.
namespace PCLStorage
{
    public class Resource
    {
        public class String { public static int ApplicationName, Hello; }
    }
}

namespace Xamarin.Forms.Labs.Droid
{
    public class Resource
    {
        public class Color
        {
            public static int calendar_active_month_bg, calendar_bg, calendar_divider, calendar_highlighted_day_bg, calendar_inactive_month_bg,
                calendar_selected_day_bg, calendar_selected_range_bg, calendar_text_active, calendar_text_inactive, calendar_text_selected,
                calendar_text_selector, calendar_text_unselectable;
        }
        public class Dimension
        {
            public static int calendar_day_headers_paddingbottom, calendar_month_title_bottommargin, calendar_month_topmargin, calendar_text_medium, calendar_text_small;
        }
        public class Drawable { public static int ad16, calendar_bg_selector; }
        public class Id { public static int calendar_grid, calendar_view, title; }
        public class Layout { public static int calendar_picker, dialog, month, week; }
        public class String { public static int day_name_format, full_date_format, invalid_date, library_name, month_name_format; }
        public class Style { public static int CalendarCell, CalendarCell_CalendarDate, CalendarCell_DayHeader, CalendarTitle; }
    }
}
