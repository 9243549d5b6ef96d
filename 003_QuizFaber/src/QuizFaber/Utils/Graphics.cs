using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace QuizFaber.Utils
{
}
