/*
 * Plain data holders for the local server: a repository's type and URL, and a stored quiz's id,
 * name, title and modification time.
 */
using QuizFaber.Model.Quiz;
using System;

namespace QuizFaber.LocalServer
{  
    public class Repository
    {
        public string type { get; set; }
        public string url { get; set; }
    }

    public class QuizOnDb 
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public DateTime DateModified { get; set; }
    }
}
