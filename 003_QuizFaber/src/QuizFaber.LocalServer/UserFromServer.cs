/*
 * Carries a user's name, email, password and auth token, whose lowercase property names serve
 * directly as JSON keys.
 */
using Newtonsoft.Json;
using QuizFaber.Common.Extensions;
using QuizFaber.Common.Utils;

namespace QuizFaber.LocalServer
{
    public class UserFromServer
    {
        public string name { get; set; }

        public string email { get; set; }

        public string password { get; set; }

        public string authToken { get; set; }
    }
}
