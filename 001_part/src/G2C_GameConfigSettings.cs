/*
 * Holds server configuration under the GameConfigSettingsAck ID: six feature flags, a country
 * string, review interval and reward, and five integer parameters.
 */
using MNS;


[Packet(PID_G2C.GameConfigSettingsAck)]
public class G2C_GameConfigSettings
{
	public bool isAddPopcorn;
	public bool isAddFresca;
	public bool isWebPurchase;
	public bool isOnLBS;
	public bool isUseLifeGauge;
	public bool isInMobiUse;
	public string ownCountry;
	public int review_interval;
	public int review_reward;
	public int preParam1;
	public int preParam2;
	public int preParam3;
	public int preParam4;
	public int preParam5;
};
