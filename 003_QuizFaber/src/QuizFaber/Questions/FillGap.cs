using System.Windows.Forms;
using QuizFaber.Utils;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Converter.Html;

namespace QuizFaber.Questions
{
}
