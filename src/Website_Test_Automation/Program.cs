/*
 * Drives a Chrome browser through three checks on a demo website and prints what each page shows
 * to the console: login attempts followed by logout, infinite scrolling, and key presses. The
 * first command-line argument replaces the start address, and any further arguments are passed to
 * Chrome as switches. Each later check returns to the start page and follows a link from it, so
 * that page must offer the links the selectors name. Nothing is asserted, and results are only
 * printed text.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;

namespace Website_Test_Automation
{
    class Program
    {
        static void Main(string[] args)
        {
            // Default start address, kept when no arguments are given.
            string site = "http://the-internet.herokuapp.com/";
            if (args.Length > 0)
            {
                site = args[0];
            }
            ChromeOptions options = new ChromeOptions();
            // Starts at 1 because args[0] is the site, so "url --headless" yields one Chrome
            // switch, "--headless".
            for (int i = 1; i < args.Length; i++)
            {
                options.AddArgument(args[i]);
            }
            ChromeDriver driver = new ChromeDriver(options);

            driver.Navigate().GoToUrl(site);
            // Wipes anything printed to the console before the checks start.
            System.Console.Clear();
            
            
            System.Console.WriteLine("****************************Test Case 1****************************\n");

            // Loggin in
            {
                System.Console.WriteLine("Checking with Correct Username and Wrong Password............");
                // Every FindElement call throws when nothing matches, and nothing here catches it,
                // so a missing element ends the run before the browser is quit.
                driver.FindElementByCssSelector("li a[href=\"/login\"]").Click();
                driver.FindElementByCssSelector("input[id=\"username\"]").SendKeys("tomsmith");
                driver.FindElementByCssSelector("input[id=\"password\"]").SendKeys("SuperSecretPassword");
                driver.FindElementByCssSelector("button[class=\"radius\"]").Click();
                // The flash element holds the message the page shows after a submit; it is printed
                // as is, not compared with anything.
                string res = driver.FindElementByCssSelector("div[id=\"flash\"]").Text;
                System.Console.WriteLine("\nResult : " + res);

                System.Console.WriteLine("\nChecking with Wrong Username and Correct Password............");
                driver.FindElementByCssSelector("input[id=\"username\"]").SendKeys("tomsmit");
                driver.FindElementByCssSelector("input[id=\"password\"]").SendKeys("SuperSecretPassword!");
                driver.FindElementByCssSelector("button[class=\"radius\"]").Click();
                res = driver.FindElementByCssSelector("div[id=\"flash\"]").Text;
                System.Console.WriteLine("\nResult : " + res);

                System.Console.WriteLine("\nChecking with Correct Username and Correct Password............");

                driver.FindElementByCssSelector("input[id=\"username\"]").SendKeys("tomsmith");
                driver.FindElementByCssSelector("input[id=\"password\"]").SendKeys("SuperSecretPassword!");
                driver.FindElementByCssSelector("button[class=\"radius\"]").Click();
                // Reads the whole flash-messages container here rather than the flash element
                // itself.
                System.Console.WriteLine(driver.FindElementById("flash-messages").Text);

                // Loggin out
                {
                    System.Console.WriteLine("\nLogging Out..............\n");
                    // The logout button only exists after a successful login, so this depends on
                    // the previous attempt succeeding.
                    driver.FindElementByCssSelector("a[class=\"button secondary radius\"]").Click();
                    System.Console.WriteLine(driver.FindElementById("flash").Text);
                }
            }

            // Infinite Scrolling
            {
                System.Console.WriteLine("\n\n****************************Test Case 2****************************\n\n");
                // Back to the start page so its link list is available again.
                driver.Navigate().GoToUrl(site);
                driver.FindElementByCssSelector("li a[href=\"/infinite_scroll\"]").Click();
                IJavaScriptExecutor jse = driver;
                // Scrolls to the bottom twice with pauses, giving the page time to add content
                // before the second scroll, then returns to the top to read the heading.
                jse.ExecuteScript("window.scrollTo(0,document.body.scrollHeight)");
                System.Threading.Thread.Sleep(1000);
                jse.ExecuteScript("window.scrollTo(0,document.body.scrollHeight)");
                System.Threading.Thread.Sleep(500);
                jse.ExecuteScript("window.scrollTo(0,0)");
                string heading = driver.FindElementByCssSelector("div[class=\"example\"] h3").Text;
                System.Console.WriteLine(heading);
            }

            // Key Presses
            {
                System.Console.WriteLine("\n\n****************************Test Case 3****************************\n\n");
                driver.Navigate().GoToUrl(site);
                driver.FindElementByCssSelector("li a[href=\"/key_presses\"]").Click();

                // Each call sends one special key to the target input, and the result element's
                // text is printed after each to show what the page reports.
                driver.FindElementById("target").SendKeys(Keys.Shift);
                System.Console.WriteLine(driver.FindElementById("result").Text);
                driver.FindElementById("target").SendKeys(Keys.ArrowDown);
                System.Console.WriteLine(driver.FindElementById("result").Text);
                driver.FindElementById("target").SendKeys(Keys.Control);
                System.Console.WriteLine(driver.FindElementById("result").Text);
                driver.FindElementById("target").SendKeys(Keys.Delete);
                System.Console.WriteLine(driver.FindElementById("result").Text);
            }

            // Closes the browser and ends the driver session, so the driver must not be used after
            // this.
            driver.Quit();
        
            System.Console.WriteLine("\nPress any key to continue");
            // Keeps the console window open until a key is pressed.
            System.Console.ReadKey();
        
        }
    }
}
