// Stand-in for the ticketing web service: answers the app's calls from the data file's content
// and the request. Every api/ call but authenticate needs valid Basic credentials.
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http.Features;

namespace TalritecApi
{
    public static class TalritecServer
    {
        public static WebApplication Create(string dataFile, string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            var store = new Store(JsonNode.Parse(File.ReadAllText(dataFile)).AsObject());
            builder.Services.AddSingleton(store);
            var app = builder.Build();
            var one = new SemaphoreSlim(1);

            app.Use(async (ctx, next) =>
            {
                string path = ctx.Request.Path.Value.ToLowerInvariant();
                if (path.StartsWith("/api/") && path != "/api/authenticate" && store.User(ctx) == null)
                {
                    ctx.Response.StatusCode = 401;
                    return;
                }
                await one.WaitAsync();
                try { await next(); } finally { one.Release(); }
            });

            app.MapGet("/", () => "Talritec API");
            app.MapGet("/api/authenticate", (HttpContext ctx) => Results.Text(store.User(ctx) == null ? "false" : "true"));
            app.MapGet("/api/user", () => Json(store.Array("Users").Select(Store.WithoutPassword)));
            app.MapGet("/api/user/{name}", (string name) => Json(store.Array("Users").Where(u => Store.S(u, "UserName") == name).Select(Store.WithoutPassword).FirstOrDefault()));
            app.MapGet("/api/configuration", () => Json(store.Data["Configuration"]));
            app.MapGet("/api/venue", (int? venuegroupid) => Json(store.Array("Venues").Where(v => venuegroupid == null || Store.I(v, "VenueGroupId") == venuegroupid)));
            app.MapGet("/api/venue/{id:int}", (int id) => Json(store.ById("Venues", id)));
            app.MapGet("/api/venuegroup", () => Json(store.Array("VenueGroups")));
            app.MapGet("/api/venuegroup/{id:int}", (int id) => Json(store.ById("VenueGroups", id)));
            app.MapGet("/api/event", (DateTime date) => Json(store.Events(date)));
            app.MapGet("/api/performance", (int eventid, int venueid, DateTime date) => Json(store.Performances(eventid, venueid, date)));
            app.MapGet("/api/tickettype", (int eventid, int venueid, string type) => Json(store.Array("TicketTypes")
                .Where(t => Store.I(t, "EventId") == eventid && Store.I(t, "VenueId") == venueid && Store.S(t, "Type") == type)));
            app.MapGet("/api/category", (int tickettypeid) => Json(store.Array("Categories").Where(c => Store.I(c, "TicketTypeId") == tickettypeid)));
            app.MapGet("/api/ticket", (int eventid, int venueid, int? performanceid, string ticketnumber = null, int? salesnumber = null) =>
                Json(store.TicketRows(ticketnumber, salesnumber, eventid, venueid, performanceid)));
            app.MapPut("/api/ticketline/redeem", async (HttpContext ctx) =>
            {
                string refusal = store.Redeem(await JsonNode.ParseAsync(ctx.Request.Body), Store.S(store.User(ctx), "UserName"));
                if (refusal != null)
                {
                    ctx.Response.StatusCode = 409;
                    ctx.Features.Get<IHttpResponseFeature>().ReasonPhrase = refusal;
                }
            });
            app.MapGet("/api/patron", (int? idoraltid, string lastname = null, string zipcode = null) => Json(store.Patrons(idoraltid, lastname, zipcode)));
            app.MapGet("/api/pass/{number}", (string number) => Json(store.Pass(number)));
            app.MapPost("/api/sale", async (HttpRequest request) => Json(store.AddSale((await JsonNode.ParseAsync(request.Body)).AsObject())));
            app.MapGet("/api/sale/{number:int}", (int number) =>
            {
                JsonNode sale = store.Array("Sales").FirstOrDefault(s => Store.I(s, "SalesNumber") == number);
                return sale == null ? Results.NotFound() : Json(sale);
            });
            return app;
        }

        private static IResult Json(object value)
        {
            return Results.Text(JsonSerializer.Serialize(value), "application/json", Encoding.UTF8);
        }
    }
}
