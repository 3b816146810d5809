/*
 * Defines singleton logic classes that connect the remote HTTP API to the local Lephone.Data
 * store, with GlobalCache supplying the current user and event. Login posts signed credentials
 * and, on success, upserts the user and stores it in GlobalCache. The other classes load or create
 * per-user display settings, sync the current event's attendees, build attendee and reply-code
 * objects from JSON, and pass reply-message lookups through to the entity.
 */
using System;
using System.Collections.Generic;
using Lephone.Data;
using Newtonsoft.Json.Linq;
using _31AppsLib.Classes.Entity;
using _31AppsLib.Classes._OAuth;

namespace _31AppsLib.Classes.Logic
{
    public class LoginLogic
    {
        public static LoginLogic Instance { get; } = new LoginLogic();

        /// <summary>
        /// On a server refusal it returns false and sets reason to the server's error text. HTTP or
        /// JSON failures are not caught here and reach the caller.
        /// </summary>
        public bool login(string user, string pw, out string reason)
        {
            var p = new[]
            {
                new KeyValuePair<string, string>("username", user),
                new KeyValuePair<string, string>("password", pw)
            };
            // The URI is signed with the same parameters that are sent in the POST body.
            Uri uri = OAuthBase.Sign(OAuthBase.BuildUri("/user/LoginHandler.ashx?source=10002"), HttpMethod.POST, "", "", p);
            JObject jo = JObject.Parse(HttpHelper.GetUrlContent(uri, HttpMethod.POST, p));
            if (!(bool)jo["success"])
            {
                reason = (string)jo["data"]["error"];
                return false;
            }
            // Upserted with UserId as the key. The callback stores a hash of the password, not the
            // plain text.
            CLUser u = Remote.Upsert<CLUser>(jo["data"], "UserId", x => x.Password = OAuthBase.HashPassword(pw));
            GlobalCache.CurrentUser = u;
            reason = null;
            return true;
        }
    }

    public class UserDisplayFieldLogic
    {
        public static UserDisplayFieldLogic Instance { get; } = new UserDisplayFieldLogic();

        public UserDisplayField GetDisplayField()
        {
            long userId = GlobalCache.CurrentUser.UserId;
            // Returns the current user's saved row, or a new unsaved default with Fields = "1"
            // that is stored only when SaveDisplayField is called.
            UserDisplayField f = UserDisplayField.FindOne(CK.K["UserId"] == userId);
            if (f == null)
            {
                f = UserDisplayField.New;
                f.UserId = userId;
                f.Fields = "1";
            }
            return f;
        }

        public void SaveDisplayField(UserDisplayField field)
        {
            field.Save();
        }
    }

    public class CLImportUserLogic
    {
        public static CLImportUserLogic Instance { get; } = new CLImportUserLogic();

        public IList<CLImportUser> GetRemoteUserList()
        {
            long eid = GlobalCache.CurrentEvent.EventId;
            // Passes JoinId as the match key, a filter on the current EventId, and a callback that
            // sets EventId on each user.
            return Remote.Sync<CLImportUser>(Remote.Call("/event/GetEventUserJoinsHandler.ashx", HttpMethod.GET, Remote.Eid()),
                "JoinId", CK.K["EventId"] == eid, u => u.EventId = eid);
        }

        public CLImportUser UserFromToken(JToken token)
        {
            long joinId = (long)token["JoinId"];
            // A JoinId of 0 or less, or no matching row, gives a new object.
            CLImportUser user = (joinId > 0 ? CLImportUser.FindOne(CK.K["JoinId"] == joinId) : null) ?? CLImportUser.New;
            Remote.Fill(user, token);
            // Save runs only when Id is above 0 after filling; otherwise the object is returned
            // without being stored.
            if (user.Id > 0)
            {
                user.Save();
            }
            return user;
        }
    }

    public class CLReplySMSCodeLogic
    {
        public static CLReplySMSCodeLogic Instance { get; } = new CLReplySMSCodeLogic();

        public CLReplySMSCode GetRemoteSMSCode()
        {
            return FromData(Remote.Call("/event/msg/GetReplySMSCodeHandler.ashx", HttpMethod.GET));
        }

        public CLReplySMSCode CreateRemoteSMSCode()
        {
            return FromData(Remote.Call("/event/msg/CreateReplySMSCodeHandler.ashx", HttpMethod.POST));
        }

        /// <summary>
        /// Returns a new object filled from the response data, without saving it.
        /// </summary>
        private static CLReplySMSCode FromData(JToken data)
        {
            CLReplySMSCode code = CLReplySMSCode.New;
            Remote.Fill(code, data);
            return code;
        }
    }

    public class CLUserReplySMSLogic
    {
        public static CLUserReplySMSLogic Instance { get; } = new CLUserReplySMSLogic();

        public IList<CLUserReplySMS> GetRemoteSmss(CLReplySMSCode code)
        {
            return CLUserReplySMS.GetRemoteSmss(code);
        }
    }
}
