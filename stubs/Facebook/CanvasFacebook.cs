// Stand-in for the Facebook SDK's web (canvas) implementation, Facebook.Unity.Canvas: signs in the
// account of the JSON file named by env FACEBOOK_ACCOUNT (id, name, email, friends, score; without
// it a login answers with an error) and answers the graph, share and app-request calls from it.
// The access token is "token-<id>"; the graph serves /me, /me/friends, /me/scores and /me/picture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook.Unity.Canvas
{
	public class CanvasFacebookGameObject : FacebookGameObject
	{
	}

	public class CanvasFacebook
	{
		class Result : ILoginResult, IAccessTokenRefreshResult, IGraphResult, IShareResult, IAppRequestResult
		{
			public string Error { get; set; }
			public bool Cancelled { get; set; }
			public string RawResult { get; set; } = "";
			public AccessToken AccessToken { get; set; }
			public Texture2D Texture { get; set; }
		}

		JsonNode account;
		AccessToken accessToken;

		public bool IsLoggedIn
		{
			get { return accessToken != null; }
		}

		public void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			string path = Environment.GetEnvironmentVariable("FACEBOOK_ACCOUNT");
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				callback(Failure("Login failed: no Facebook account can sign in on this device"));
				return;
			}
			account = JsonNode.Parse(File.ReadAllText(path));
			string id = (string)account["id"];
			accessToken = new AccessToken
			{
				TokenString = "token-" + id,
				Permissions = new List<string>(permissions),
				ExpirationTime = DateTime.Now.AddDays(60),
				UserId = id,
			};
			callback(new Result
			{
				AccessToken = accessToken,
				RawResult = new JsonObject
				{
					["user_id"] = id,
					["access_token"] = accessToken.TokenString,
					["granted_permissions"] = Utilities.ToCommaSeparateList(accessToken.Permissions),
					["expiration_time"] = accessToken.ExpirationTime.ToString("o"),
				}.ToJsonString(),
			});
		}

		public void LogOut()
		{
			account = null;
			accessToken = null;
		}

		public void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
		{
			if (!IsLoggedIn)
			{
				callback(Failure("No access token to refresh"));
				return;
			}
			accessToken.ExpirationTime = DateTime.Now.AddDays(60);
			callback(new Result { AccessToken = accessToken, RawResult = "{}" });
		}

		public void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			if (!IsLoggedIn)
			{
				callback(Failure("Not logged in"));
				return;
			}
			var result = new Result();
			// The method argument and everything after '?' are ignored, so a query such as
			// "/me?fields=name" still gives id, name and email, where the real Graph API sends the
			// method and returns the fields asked for.
			switch (query.Split('?')[0])
			{
				case "/me":
					result.RawResult = new JsonObject
					{
						["id"] = account["id"].DeepClone(),
						["name"] = account["name"].DeepClone(),
						["email"] = account["email"].DeepClone(),
					}.ToJsonString();
					break;
				case "/me/friends":
					result.RawResult = new JsonObject { ["data"] = account["friends"].DeepClone() }.ToJsonString();
					break;
				case "/me/scores":
					result.RawResult = new JsonObject { ["data"] = new JsonArray(new JsonObject { ["score"] = account["score"].DeepClone() }) }.ToJsonString();
					break;
				case "/me/picture":
					// The picture is a blank 128 by 128 texture, not the account's image as the
					// real SDK loads it.
					result.Texture = new Texture2D(128, 128);
					break;
				default:
					result.Error = "Unknown path: " + query;
					break;
			}
			callback(result);
		}

		public void ShareLink(Uri contentURL, FacebookDelegate<IShareResult> callback)
		{
			callback(IsLoggedIn ? new Result { RawResult = new JsonObject { ["shared"] = contentURL.ToString() }.ToJsonString() } : Failure("Not logged in"));
		}

		public void AppRequest(string message, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			callback(IsLoggedIn ? new Result { RawResult = new JsonObject { ["request"] = title, ["message"] = message }.ToJsonString() } : Failure("Not logged in"));
		}

		static Result Failure(string error)
		{
			return new Result { Error = error, RawResult = new JsonObject { ["error"] = error }.ToJsonString() };
		}
	}
}
