/*
 * JSON payload shapes: the base carries success, error and stack trace, and subclasses add an id,
 * then a url.
 */
using System.Web;

namespace Elvelix.Mvc.ViewModels
{
    public class JsonResultViewModel
    {
        public bool success;
        public string error;
        public string stacktrace;
    }

    public class CommonJsonModel : JsonResultViewModel
    {
        public int id;
    }

    public class PostDealJsonModel : CommonJsonModel
    {
        public string url;
    }
}
