using System;
using System.IO;
using Host;
using Xunit;

namespace Tests
{
    /// <summary>The app started on the host stand-in as the phone starts it.</summary>
    public class HostTests
    {
        /// <summary>On a new data folder the app opens on the survey list (its empty state and the default survey button); the settings open from the menu and back leaves them.</summary>
        [Fact]
        public void StartShowsTheSurveyListAndTheSettingsOpenAndClose()
        {
            var phone = new Phone(Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N")), typeof(com.lormenia.selfcompapp.MainApplication).Assembly);
            phone.Start();

            var list = phone.Execute("show");
            Assert.StartsWith("== ConsoleActivity ==", list);
            Assert.Contains("placeholder_container", list);
            Assert.Contains("view_default_survey_button", list);

            phone.Execute("tap fab_menu");
            phone.Execute("tap fab_settings");
            Assert.IsType<com.lormenia.selfcompapp.SettingsFragment>(phone.Current.FragmentManager.FindFragmentById(com.lormenia.selfcompapp.Resource.Id.fragment_container));

            phone.Execute("back");
            Assert.IsType<com.lormenia.selfcompapp.fragments.SurveyListFragment>(phone.Current.FragmentManager.FindFragmentById(com.lormenia.selfcompapp.Resource.Id.fragment_container));
            Assert.Contains("view_default_survey_button", phone.Execute("show"));
        }
    }
}
