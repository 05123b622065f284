/*
 * Fills a PostData from route values. The comment page is always passed on, as null when absent.
 * The short name, post ID and each date and time part are copied only when the route supplies
 * them, so absent parts keep PostData's defaults.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.ModelBinders
{
    public class PostDataModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            object shortName = controllerContext.RouteData.Values["shortname"];
            object postid = controllerContext.RouteData.Values["postid"];
            object year = controllerContext.RouteData.Values["year"];
            object month = controllerContext.RouteData.Values["month"];
            object day = controllerContext.RouteData.Values["day"];
            object hour = controllerContext.RouteData.Values["hour"];
            object minute = controllerContext.RouteData.Values["minute"];
            object second = controllerContext.RouteData.Values["second"];
            PostData model = new PostData();
            model.GetCommentPage(controllerContext.RouteData.Values["commentpage"] as string);
            if (shortName != null)
            {
                model.ShortName = shortName.ToString();
            }
            if (postid != null)
            {
                // Convert.ToInt32 parses string route values, so "07" gives 7, and it throws
                // FormatException on non-numeric text.
                model.PostID = Convert.ToInt32(postid);
            }
            if (year != null)
            {
                model.Year = Convert.ToInt32(year);
            }
            if (month != null)
            {
                model.Month = Convert.ToInt32(month);
            }
            if (day != null)
            {
                model.Day = Convert.ToInt32(day);
            }
            if (hour != null)
            {
                model.Hour = Convert.ToInt32(hour);
            }
            if (minute != null)
            {
                model.Minute = Convert.ToInt32(minute);
            }
            if (second != null)
            {
                model.Second = Convert.ToInt32(second);
            }
            return model;
        }
    }
}
