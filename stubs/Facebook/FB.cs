// Stand-in for the Facebook SDK for Unity (Facebook.Unity): the static FB entry point, its result
// types and the loader plumbing that src/Facebook/Unity/Canvas/CanvasFacebookLoader.cs builds on.
// FB.Init adds a CanvasFacebookLoader to the SDK's own object; its Awake hands over the
// CanvasFacebook that then answers every FB call (see CanvasFacebook.cs).
using System;
using System.Collections.Generic;
using Facebook.Unity.Canvas;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, POST }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IAccessTokenRefreshResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface IShareResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public class AccessToken
	{
		public string TokenString { get; set; }
		public IEnumerable<string> Permissions { get; set; }
		public DateTime ExpirationTime { get; set; }
		public string UserId { get; set; }
	}

	public static class Utilities
	{
		public static string ToCommaSeparateList(IEnumerable<string> list)
		{
			return string.Join(",", list);
		}
	}

	public abstract class FacebookGameObject : MonoBehaviour
	{
		public CanvasFacebook Facebook { get; set; }
	}

	public static class ComponentFactory
	{
		public enum IfNotExist { AddNew, ReturnNull }

		static GameObject facebookGameObject;

		// The SDK's components live on one object that survives scene loads.
		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour, new()
		{
			if (facebookGameObject == null)
			{
				facebookGameObject = new GameObject("UnityFacebookSDKPlugin");
				UnityEngine.Object.DontDestroyOnLoad(facebookGameObject);
			}
			T component = facebookGameObject.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
				component = facebookGameObject.AddComponent<T>();
			return component;
		}
	}

	public static class FB
	{
		// Destroyed with the world (Engine.Reset), after which FB is no longer initialised.
		static FacebookGameObject facebookGameObject;

		static CanvasFacebook Impl
		{
			get { return facebookGameObject.Facebook; }
		}

		public static bool IsInitialized
		{
			get { return facebookGameObject != null; }
		}

		public static bool IsLoggedIn
		{
			get { return IsInitialized && Impl.IsLoggedIn; }
		}

		/// <summary>
		/// Unlike the SDK's FB.Init, which takes an optional init-complete callback, this one takes
		/// no callback, and IsInitialized turns true once the added loader's Awake has stored its
		/// object.
		/// </summary>
		public static void Init()
		{
			ComponentFactory.GetComponent<CanvasFacebookLoader>(ComponentFactory.IfNotExist.AddNew);
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			Impl.LogInWithReadPermissions(permissions, callback);
		}

		public static void LogOut()
		{
			Impl.LogOut();
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			Impl.API(query, method, callback);
		}

		public static void ShareLink(Uri contentURL, FacebookDelegate<IShareResult> callback)
		{
			Impl.ShareLink(contentURL, callback);
		}

		public static void AppRequest(string message, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			Impl.AppRequest(message, title, callback);
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
			{
				Impl.RefreshCurrentAccessToken(callback);
			}
		}

		public abstract class CompiledFacebookLoader : MonoBehaviour
		{
			protected abstract FacebookGameObject FBGameObject { get; }

			protected void Awake()
			{
				facebookGameObject = FBGameObject;
			}
		}
	}
}
