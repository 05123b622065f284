/*
 * Converts a user to one string of nine fields and back, using StringHelper's array conversion.
 * The fields include the password value and the last login time. Deserialize does not read the
 * instance it is called on; it returns a new UserBase.
 */
using Elvelix.Interface.Model;

namespace Elvelix.Mvc.Extensions
{
    public static class UserBaseExtensions
    {
        public static string Serialize(this IUserBase user)
        {
            return StringHelper.ArrayToString((new object[]{
                user.ID,
                user.UserName,
                user.DisplayName,
                user.Email,
                user.HashedEmail,
                user.HostUrl,
                user.Password,
                user.Remember,
                user.LastLogin.Ticks.ToString()
            }));
        }

        public static IUserBase Deserialize(this IUserBase user, string serializeString)
        {
            string[] serializeInfo = StringHelper.StringToArray(serializeString);
            // The count must equal the nine fields written by Serialize; any other count throws.
            if (serializeInfo.Length != 9)
            {
                throw new System.InvalidOperationException("反序列化用户信息失败，未知的序列化字符串");
            }

            IUserBase u = new UserBase();
            int i = 0;
            // A non-numeric ID becomes 0, and an unparsable Remember value becomes false.
            int.TryParse(serializeInfo[0], out i);
            u.ID = i;
            u.UserName = serializeInfo[1];
            u.DisplayName = serializeInfo[2];
            u.Email = serializeInfo[3];
            u.HashedEmail = serializeInfo[4];
            u.HostUrl = serializeInfo[5];
            u.Password = serializeInfo[6];
            bool b = false;
            bool.TryParse(serializeInfo[7], out b);
            u.Remember = b;
            try
            {
                // Adding the stored ticks to MinValue rebuilds the original time, since Ticks
                // count from MinValue. A bad value leaves LastLogin unset.
                u.LastLogin = System.DateTime.MinValue.AddTicks(long.Parse(serializeInfo[8]));
            }
            catch 
            { 
                //时间序列化出错不作处理
            }
            
            return u;
        }
    }
}
