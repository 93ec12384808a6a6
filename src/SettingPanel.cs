/*
 * Keeps four settings dropdowns in step with PlayerPrefs integers stored under the keys Sound,
 * Music, Quality and Difficulty. Awake copies the stored indices into the dropdowns, and each
 * index method saves its dropdown's current index. BackBtn hides this panel and shows the main
 * one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : MonoBehaviour {
    public GameObject GenralPanel;
    public GameObject mainPanel;
    public Dropdown SoundOnoffDropDown;
    public Dropdown  MusicOnOffDropDown;
    public Dropdown QualityDropDown;
    public Dropdown DifficultyDropDown;
    private void Awake()
    {
        // GetInt returns 0 for a key that was never saved, so a first run shows the first option
        // of each dropdown.
        SoundOnoffDropDown.value= PlayerPrefs.GetInt("Sound");
        MusicOnOffDropDown.value = PlayerPrefs.GetInt("Music");
        QualityDropDown.value = PlayerPrefs.GetInt("Quality");
        DifficultyDropDown.value = PlayerPrefs.GetInt("Difficulty");
    }
    public void SoundIndex() {
        PlayerPrefs.SetInt("Sound", SoundOnoffDropDown.value);
        // Reading back the value just written gives the same index, and setting a Dropdown to its
        // current value does not raise its change event.
        SoundOnoffDropDown.value = PlayerPrefs.GetInt("Sound");
    }
    public void MusicIndex() {
        PlayerPrefs.SetInt("Music", MusicOnOffDropDown.value);
        MusicOnOffDropDown.value = PlayerPrefs.GetInt("Music");
    }
    public void QualityIndex() {
        PlayerPrefs.SetInt("Quality", QualityDropDown.value);
        QualityDropDown.value = PlayerPrefs.GetInt("Quality");
    }
    public void DifficultyIndex() {
        PlayerPrefs.SetInt("Difficulty", DifficultyDropDown.value);
        DifficultyDropDown.value = PlayerPrefs.GetInt("Difficulty");
    }
    public void BackBtn() {
        this.gameObject.SetActive(false);
        mainPanel.SetActive(true);
    }
}
