/*
 * Turns a content URI string into a readable stream through the application's Android content
 * resolver.
 */
using Android.Database;
using Android.Net;
using Android.Provider;
using Renrilio.LiftRight.Core.Interfaces;
using System;
using System.IO;

namespace Renrilio.LiftRight.Mobile.Droid
{
    public class ContentUriLoader : IContentUriLoader
    {
        public Stream GetImageStream(string contentUri)
        {
            var nativeContentUri = Android.Net.Uri.Parse(contentUri);
            // The caller owns the returned stream and must dispose it.
            return Android.App.Application.Context.ContentResolver.OpenInputStream(nativeContentUri);
        }
    }
}
