/*
 * Builds a CommentsModel from the posted comment form. The content and post ID always come from
 * the form. Author details come from the signed-in user when there is one. Otherwise they come
 * from the form and are also written to a response cookie as the anonymous user.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Elvelix.Interface.Model;
using Elvelix.Interface.Services;
using Elvelix.IOC;
using Elvelix.Mvc.Extensions;
namespace Elvelix.Mvc.ModelBinders
{
    public class CommentsModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            HttpRequestBase request = controllerContext.HttpContext.Request;
            IUserService userService = IOCContainer.Instance.Resolve<IUserService>();
            // int.Parse throws when postId is missing or not an integer, so binding fails for such
            // a request.
            CommentsModel model = new CommentsModel
            {
                CommentContent = request.Form["commentContent"],
                PostID = int.Parse(request.Form["postId"])
            };
            // With no signed-in user, the comment is treated as anonymous.
            IUsers user = userService.GetCurrentUser();

            if (user != null)
            {
                model.Author = user.DisplayName;
                model.AuthorEmail = user.Email;
                model.AuthorUrl = user.HostUrl;
                model.AuthorHashedEmail = user.HashedEmail;
                model.CommentType = (int)CommentType.LOGIN;
            }
            else
            {
                //from form
                model.Author = request.Form["commentAuthor"];
                model.AuthorEmail = request.Form["authorMail"];
                model.AuthorUrl = request.Form["authorSite"];
                // The email hash is computed only for a non-empty email, so a comment without an
                // email leaves AuthorHashedEmail at its default.
                if (!string.IsNullOrEmpty(model.AuthorEmail))
                    model.AuthorHashedEmail = model.AuthorEmail.ComputeHash();
                model.CommentType = (int)CommentType.ANONYMOUS;
                // UserName and DisplayName both take the typed author name.
                IUserBase anonymous = new UserBase();
                anonymous.UserName = model.Author;
                anonymous.DisplayName = model.Author;
                anonymous.Email = model.AuthorEmail;
                anonymous.HashedEmail = model.AuthorHashedEmail;
                anonymous.HostUrl = model.AuthorUrl;
                controllerContext.RequestContext.HttpContext.Response.Cookies.SetAnonymousUser(anonymous);
            }
            return model;
        }
    }
}
