/*
 * Provides one shared gRPC client that opens a single insecure channel to the address reported by
 * RpcServerState and hands out code-first service proxies built on that channel. Callers get the
 * shared object through Instance and then request a service. GetServiceClient starts the channel
 * through TryStart on first use and keeps each proxy it creates in a list for reuse. Dispose
 * releases the cached proxies and shuts the channel down, after which Instance builds a fresh
 * object.
 */
using System;
using CalveFen.Api.FeatureInterfaces;
using ProtoBuf.Grpc.Client;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Services;
using CalveFen.Rpc.Common;
using Grpc.Core;
using System.Collections.Generic;
using System.Linq;

namespace CalveFen.Rpc.ClientNet48
{
    public class ValvaRiaRpcClient: IRpcClient, IDisposable
    {
        /// <summary>
        /// Shared object returned by Instance; it is replaced once it has been disposed.
        /// </summary>
        private static ValvaRiaRpcClient _instance;
        private static readonly object _instanceLock = new object();
        /// <summary>
        /// Proxy cache: a request reuses the first cached object assignable to the requested type.
        /// </summary>
        private readonly List<object> _serviceClients = new List<object>();
        private bool _isStarted;
        private Channel _channel;
        private bool _disposed;

        public static ValvaRiaRpcClient Instance
        {
            get
            {
                // The lock makes the check and the replacement one step, so two threads cannot
                // each create their own instance.
                lock (_instanceLock)
                {
                    // If instance is null or disposed, create a new one
                    if (_instance == null || _instance._disposed)
                    {
                        _instance = new ValvaRiaRpcClient();
                    }
                    return _instance;
                }
            }
        }

        public IApiDatabaseService GetDatabaseService()
        {
            return GetServiceClient<IApiDatabaseService>();
        }

        public IApiProjectService GetProjectService()
        {
            return GetServiceClient<IApiProjectService>();
        }

        /// <summary>
        /// Wraps GetServiceClient so no exception escapes: a disposed client, a stopped server or a
        /// failed proxy creation comes back in exception, with client null and a false result.
        /// </summary>
        public bool TryGetServiceClient<T>(out T client, out Exception exception)
            where T : class
        {
            try
            {
                client = GetServiceClient<T>();
                exception = null;
                return true;
            }
            catch (Exception ex)
            {
                client = null;
                exception = ex;
                return false;
            }
        }

        public T GetServiceClient<T>()
            where T : class
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(ValvaRiaRpcClient));
            }

            // Ensure client is started before trying to get service
            if (!TryStart(out var startException))
            {
                // Rethrows the exception from TryStart, which is either ObjectDisposedException or
                // InvalidOperationException.
                throw startException;
            }

            var result = 
                _serviceClients.OfType<T>().FirstOrDefault();
            
            if(result==null)
            {
                try
                {
                    // If creation fails, nothing is cached, so the next request for the same type
                    // tries again.
                    result = _channel.CreateGrpcService<T>();
                    _serviceClients.Add(result);
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException($"Failed to create gRPC service client for {typeof(T).Name}", ex);
                }
            }

            return result;
        }

        public bool IsStarted => _isStarted && !_disposed;

        public bool TryStart(out Exception exception)
        {
            exception = null;

            if (_disposed)
            {
                exception = new ObjectDisposedException(nameof(ValvaRiaRpcClient));
                return false;
            }

            // A started client returns at once, without checking the server again, and keeps its
            // existing channel.
            if (_isStarted)
            {
                return true;
            }

            string uri;
            if (!RpcServerState.IsServerRunning(out uri))
            {
                exception = new InvalidOperationException("RPC Server is not running");
                return false;
            }

            // Register the data contract types with protobuf-net
            ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());

            // Parse the URI
            Uri serviceUri = new Uri(uri);
            string address = string.Format("{0}:{1}", serviceUri.Host, serviceUri.Port);

            _channel = new Channel(address, ChannelCredentials.Insecure);
            _isStarted = true;

            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Dispose managed resources
                    foreach(var serviceClient in _serviceClients.OfType<IDisposable>())
                    {
                        serviceClient.Dispose();
                    }
                    _serviceClients.Clear();

                    if (_channel != null)
                    {
                        // Blocks the calling thread until the channel shutdown has finished.
                        _channel.ShutdownAsync().Wait();
                        _channel = null;
                    }

                    _isStarted = false;
                }

                // Set even when disposing is false, so any later TryStart or GetServiceClient
                // reports ObjectDisposedException.
                _disposed = true;
            }
        }

    }
}
