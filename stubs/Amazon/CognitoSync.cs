// Stand-in for Amazon Cognito Sync (AWS SDK, Amazon.CognitoSync.SyncManager): named datasets of
// string records per identity. Synchronize pushes the keys put since the last sync to the "cloud",
// then pulls the cloud's records into the local copy, and raises OnSyncSuccess (OnSyncFailure on an
// IO or parse error) before it returns. The cloud is the JSON file named by env COGNITO_STORE
// (default CognitoSync.json): { identityId: { datasetName: { key: value } } }.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Amazon.CognitoIdentity;

namespace Amazon.CognitoSync.SyncManager
{
	public class SyncSuccessEventArgs : EventArgs
	{
	}

	public class SyncFailureEventArgs : EventArgs
	{
		public Exception Exception { get; }

		public SyncFailureEventArgs(Exception exception)
		{
			Exception = exception;
		}
	}

	public class CognitoSyncManager
	{
		readonly CognitoAWSCredentials credentials;

		public CognitoSyncManager(CognitoAWSCredentials credentials, RegionEndpoint endpoint)
		{
			this.credentials = credentials;
		}

		public Dataset OpenOrCreateDataset(string datasetName)
		{
			return new Dataset(datasetName, credentials);
		}
	}

	public class Dataset
	{
		readonly string name;
		readonly CognitoAWSCredentials credentials;
		readonly Dictionary<string, string> records = new Dictionary<string, string>();
		readonly HashSet<string> pending = new HashSet<string>();

		public event EventHandler<SyncSuccessEventArgs> OnSyncSuccess;
		public event EventHandler<SyncFailureEventArgs> OnSyncFailure;

		public Dataset(string name, CognitoAWSCredentials credentials)
		{
			this.name = name;
			this.credentials = credentials;
		}

		public void Put(string key, string value)
		{
			records[key] = value;
			pending.Add(key);
		}

		public string Get(string key)
		{
			return records.TryGetValue(key, out string value) ? value : null;
		}

		public IDictionary<string, string> GetAll()
		{
			return new Dictionary<string, string>(records);
		}

		public void SynchronizeAsync()
		{
			string path = Environment.GetEnvironmentVariable("COGNITO_STORE");
			if (string.IsNullOrEmpty(path))
				path = "CognitoSync.json";
			try
			{
				var store = File.Exists(path)
					? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, Dictionary<string, string>>>>(File.ReadAllText(path))
					: null;
				store ??= new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
				string identityId = credentials.GetIdentityId();
				if (!store.TryGetValue(identityId, out var datasets))
					store[identityId] = datasets = new Dictionary<string, Dictionary<string, string>>();
				if (!datasets.TryGetValue(name, out var cloud))
					datasets[name] = cloud = new Dictionary<string, string>();

				if (pending.Count > 0)
				{
					foreach (string key in pending)
						cloud[key] = records[key];
					File.WriteAllText(path, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
					pending.Clear();
				}
				foreach (var record in cloud)
					records[record.Key] = record.Value;
			}
			catch (Exception e) when (e is IOException || e is JsonException || e is UnauthorizedAccessException)
			{
				OnSyncFailure?.Invoke(this, new SyncFailureEventArgs(e));
				return;
			}
			OnSyncSuccess?.Invoke(this, new SyncSuccessEventArgs());
		}
	}
}
