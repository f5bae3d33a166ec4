// Stand-in for the practice site http://the-internet.herokuapp.com/, which can't be reached from here:
// only the pages and elements that Website_Test_Automation visits, for one user at a time.
// Start: dotnet run --project stubs/TheInternet -- --urls http://127.0.0.1:5000
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

// Serves fixed HTML pages for the routes the tests visit, and passes each redirecting handler's
// message to the next rendered page through one shared flash string.
WebApplication app = WebApplication.Create(args);
string flash = "";

IResult Page(string body)
{
    string shown = flash;
    flash = "";
    return Results.Content("<html><body><div id=\"flash-messages\"><div id=\"flash\">" + shown + "</div></div>" + body + "</body></html>", "text/html");
}

IResult Back(string message, string path)
{
    flash = message;
    return Results.Redirect(path);
}

app.MapGet("/", () => Page("<ul><li><a href=\"/login\">Form Authentication</a></li><li><a href=\"/infinite_scroll\">Infinite Scroll</a></li><li><a href=\"/key_presses\">Key Presses</a></li></ul>"));
app.MapGet("/login", () => Page("<form method=\"post\" action=\"/authenticate\"><input id=\"username\" name=\"username\"><input id=\"password\" name=\"password\" type=\"password\"><button class=\"radius\">Login</button></form>"));
app.MapPost("/authenticate", async (HttpRequest request) =>
{
    IFormCollection form = await request.ReadFormAsync();
    if (form["username"] != "tomsmith")
    {
        return Back("Your username is invalid!", "/login");
    }
    if (form["password"] != "SuperSecretPassword!")
    {
        return Back("Your password is invalid!", "/login");
    }
    return Back("You logged into a secure area!", "/secure");
});
app.MapGet("/secure", () => Page("<a class=\"button secondary radius\" href=\"/logout\">Logout</a>"));
app.MapGet("/logout", () => Back("You logged out of the secure area!", "/login"));
app.MapGet("/infinite_scroll", () => Page("<div class=\"example\"><h3>Infinite Scroll</h3><p style=\"height:2000px\">Scroll down for more.</p></div>"
    + "<script>onscroll = function () { if (innerHeight + scrollY >= document.body.scrollHeight - 1) { var p = document.createElement('p'); p.style.height = '1000px'; p.textContent = 'More.'; document.querySelector('.example').appendChild(p); } };</script>"));
app.MapGet("/key_presses", () => Page("<input id=\"target\"><p id=\"result\"></p>"
    + "<script>document.getElementById('target').onkeydown = function (e) { document.getElementById('result').textContent = 'You entered: ' + e.key.toUpperCase(); };</script>"));

app.Run();
