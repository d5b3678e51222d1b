// Stand-in for Amazon Cognito Identity (AWS SDK, Amazon.CognitoIdentity): credentials of an identity
// pool that give the player an identity id, unauthenticated until a login is added. The id is
// "<region>:unauthenticated", and after AddLogin(provider, token) "<region>:<provider>:<token>".
using System;

namespace Amazon.CognitoIdentity
{
	public class IdentityChangedArgs : EventArgs
	{
		public string OldIdentityId { get; }
		public string NewIdentityId { get; }

		public IdentityChangedArgs(string oldIdentityId, string newIdentityId)
		{
			OldIdentityId = oldIdentityId;
			NewIdentityId = newIdentityId;
		}
	}

	public class CognitoAWSCredentials
	{
		readonly RegionEndpoint region;
		string identityId;

		public event EventHandler<IdentityChangedArgs> IdentityChangedEvent;

		public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region)
		{
			this.region = region;
			identityId = region.SystemName + ":unauthenticated";
		}

		public string GetIdentityId()
		{
			return identityId;
		}

		public void AddLogin(string providerName, string token)
		{
			string oldId = identityId;
			identityId = region.SystemName + ":" + providerName + ":" + token;
			if (identityId != oldId)
				IdentityChangedEvent?.Invoke(this, new IdentityChangedArgs(oldId, identityId));
		}
	}
}
