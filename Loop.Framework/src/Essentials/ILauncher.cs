/*
 * Each URI operation has a string and a Uri overload; CanOpenAsync asks whether a URI can be
 * opened, TryOpenAsync reports through its bool whether it opened one, and OpenAsync also takes a
 * file request.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Launcher API.
    /// </summary>
    public interface ILauncher
    {
        Task<bool> CanOpenAsync(string uri);
        Task<bool> CanOpenAsync(Uri uri);
        Task OpenAsync(string uri);
        Task OpenAsync(Uri uri);
        Task OpenAsync(OpenFileRequest request);
        Task<bool> TryOpenAsync(string uri);
        Task<bool> TryOpenAsync(Uri uri);
    }
}
