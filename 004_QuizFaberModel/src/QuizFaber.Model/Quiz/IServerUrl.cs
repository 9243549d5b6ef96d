/*
 * Declares a method returning a web address from an optional path and pairs.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace QuizFaber.Model.Quiz
{
    public interface IServerUrl
    {
        string GetWebAddress(string path = null, List<Tuple<string, string>> getParameters = null);
    }
}
