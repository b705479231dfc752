// Stand-in for the ticketing web service: `dotnet run --project stubs/TalritecApi -- DATAFILE
// --urls http://127.0.0.1:5080`. State lives in memory, loaded from the JSON data file.
using TalritecApi;

var app = TalritecServer.Create(args[0], args.Skip(1).ToArray());
app.Run();
