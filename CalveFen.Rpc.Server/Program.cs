// CalveFen.Rpc.Server: the RPC server program that ValvaRia VX starts at its start. It serves the
// legacy API services (CalveFen.Api.LegacyServices) with protobuf-net.Grpc on the address of its
// "Urls" setting (appsettings.json: this machine, 127.0.0.1) and publishes the address it listens on
// through RpcServerState, where the RPC clients look for it.
using CalveFen.Api.Common;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Api.LegacyServices;
using CalveFen.Rpc.Common;
using ProtoBuf.Grpc.Server;

ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Logging.AddProvider(new WCv2ApiLoggerProvider());
builder.Services.AddCodeFirstGrpc();
builder.Services.AddValvaRiaLegacyApiServices();

var app = builder.Build();
app.MapGrpcService<IApiDatabaseService>();
app.MapGrpcService<CalveFen.Api.FeatureInterfaces.Project.IApiProjectService>();
app.MapGrpcService<IApiDatabaseReaderService>();
app.Lifetime.ApplicationStarted.Register(() => RpcServerState.NotifyServerStarted(app.Urls.First()));
app.Lifetime.ApplicationStopping.Register(RpcServerState.NotifyServerStopped);
app.Run();
