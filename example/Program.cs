/*
 * Drives UserContext from the command line. It registers stub region and school lookups, builds an
 * account from the optional arguments, sets the year, then prints what the context holds. The
 * handlers are attached before SetCurrentYear because that call consults them.
 */
using System;
using Founder.Year_2018_Rep.Model;
using Founder.Year_2018_Rep.Model.Account;

namespace Founder.Year_2018_Rep.Configuration.Example
{
    /// <summary>
    /// Does a WPF host's part for UserContext: usage is &lt;year&gt; [region code] [School|Region].
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            UserContext context = UserContext.Instance;
            context.OnAccountGetRegionInfoHandler += account => new ModelRegionInfo();
            context.OnAccountGetSchoolInfoHandler += account => new ModelSchoolInfo();

            if (args.Length > 1)
            {
                ModelAccountInfo account = new ModelAccountInfo();
                account.DQDM = args[1];
                if (args.Length > 2)
                {
                    // Enum.Parse matches member names case-sensitively, so only Region or School
                    // parse; without a third argument Type stays Region.
                    account.Type = (enumAccountType)Enum.Parse(typeof(enumAccountType), args[2]);
                }
                context.Account = account;
            }

            try
            {
                context.SetCurrentYear(int.Parse(args[0]));
            }
            catch (InvalidOperationException ex)
            {
                // SetCurrentYear throws InvalidOperationException when no account is set; only
                // that exception type is caught here.
                Console.WriteLine(ex.Message);
                return;
            }
            Console.WriteLine("Year: " + context.CurrentYear);
            Console.WriteLine("CurrentYearConfigPath: " + context.CurrentYearConfigPath);
            Console.WriteLine("DQDM: " + context.Account.DQDM);
            Console.WriteLine("Region info: " + (context.AccountRegionInfo != null));
            Console.WriteLine("School info: " + (context.AccountSchoolInfo != null));
            Console.WriteLine("NetworkReport: " + CommentConfig.NetworkReport);
        }
    }
}
