using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SettingsPanelRestoresSavesAndGoesBack()
	{
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 1);
		PlayerPrefs.SetInt("Quality", 2);
		PlayerPrefs.SetInt("Difficulty", 1);
		Send("MainMenu", "SettingBtnClick");
		Assert.Equal(1, Get<Dropdown>("SoundDropdown").value);
		Assert.Equal(1, Get<Dropdown>("MusicDropdown").value);
		Assert.Equal(2, Get<Dropdown>("QualityDropdown").value);
		Assert.Equal(1, Get<Dropdown>("DifficultyDropdown").value);

		Get<Dropdown>("SoundDropdown").value = 0;
		Get<Dropdown>("MusicDropdown").value = 0;
		Get<Dropdown>("QualityDropdown").value = 1;
		Get<Dropdown>("DifficultyDropdown").value = 2;
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));

		Send("SettingPanel", "BackBtn");
		Assert.False(Active("SettingPanel"));
		Assert.True(Active("StartPanel"));
	}
}
