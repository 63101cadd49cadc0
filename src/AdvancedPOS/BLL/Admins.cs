using System;
using System.Data;
using AdvancedEsign.BLL;
using AdvancedPOS.Utils;

namespace AdvancedPOS.BLL
{
    public enum Result
    {
        Success,
        Error
    }

    public class Admins
    {
        #region Methods
        /// <summary>
        /// Checks a login: Result.Success when the user exists, is active and the password matches,
        /// "1" for an unknown user, "2" for a wrong password, Result.Error when the check itself fails.
        /// </summary>
        public string Auth(string userName, string password)
        {
            try
            {
                DataTable dt = DB.GetData("select Pass from rx_user where Username = @p0 and status = 1", userName);
                if (dt.Rows.Count == 0)
                {
                    return "1";
                }
                if (dt.Rows[0]["Pass"].ToString() != Encrypt.encryptPassword(password))
                {
                    return "2";
                }
                return Result.Success.ToString();
            }
            catch (Exception ex)
            {
                Errorlog.WriteError("Admins", "Auth", ex.Message, ex);
                return Result.Error.ToString();
            }
        }

        /// <summary>The row of the active user with that name and password.</summary>
        public DataTable GetUserData(string userName, string password)
        {
            return DB.GetData("select * from rx_user where Username = @p0 and Pass = @p1 and status = 1", userName, Encrypt.encryptPassword(password));
        }
        #endregion
    }
}
