/*
 * Console entry point whose Main is empty, so running it does nothing.
 */
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel
{
    class Program
    {
        static void Main(string[] args)
        {

        }
    }
}
