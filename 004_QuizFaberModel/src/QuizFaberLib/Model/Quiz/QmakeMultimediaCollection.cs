using System.Collections.Generic;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// Wraps the list it is given without copying it, so changes made through either side are seen
    /// by both.
    /// </summary>
    public class QmakeMultimediaCollection
    {
        public const string MM_TAG_START = @"[[";
        public const string MM_TAG_END = @"]]";

        private List<QmakeMultimedia> mediaObjectList;

        public QmakeMultimediaCollection(List<QmakeMultimedia> mediaObjectList)
        {
            this.mediaObjectList = mediaObjectList;
        }
        /// <summary>
        /// Return the container of the objects
        /// </summary>
        /// <returns></returns>
        public List<QmakeMultimedia> GetMediaObjects()
        {
            return mediaObjectList;
        }


        /// <summary>
        /// Overload operator [] to get an object by its index
        /// </summary>
        public QmakeMultimedia this[int num]
        {
            // An index outside the list throws ArgumentOutOfRangeException.
            get { return mediaObjectList[num]; }
        }

        /// <summary>
        /// Return a nem for Multimedia adding an ordinal number.
        /// </summary>
        /// <param name="name">base name.</param>
        /// <returns></returns>
        public string GetNewName(string name)
        {
            for (int i = 1; i < 1000; i++)
            {
                string num = name + "_" + i;
                bool found = false;

                foreach (QmakeMultimedia test in mediaObjectList)
                {
                    if (test.Name.ToLower() == num.ToLower())
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                    return num;
            }

            return null;
        }
    }
}
