// Stand-in for the survey server's survey store: a questionnaire file (surveys/<projectId>.json in the
// server's folder) takes the place of a survey authored and compiled on the real server.
using System.Collections.Generic;
using System.IO;
using Lormenia.Capi.Mobile.Common.Payloads;
using Newtonsoft.Json;

namespace SurveyServer
{
    /// <summary>
    /// One survey: what the survey info call answers, the package version, tokens handed out
    /// beforehand (as in a deep link) and the questions the package is built from.
    /// </summary>
    public class Questionnaire
    {
        public SelfCompletionSurveyInfo SurveyInfo { get; set; }
        public int Version { get; set; } = 1;
        public List<string> Tokens { get; set; } = new List<string>();
        public List<QuestionnaireQuestion> Questions { get; set; } = new List<QuestionnaireQuestion>();
        public List<QuestionnaireQuota> Quotas { get; set; } = new List<QuestionnaireQuota>();
        public List<QuestionnaireLanguage> Languages { get; set; } = new List<QuestionnaireLanguage>();

        [JsonIgnore]
        public string ProjectId { get; private set; }

        [JsonIgnore]
        public string FilePath { get; private set; }

        public static Questionnaire Load(string path)
        {
            var questionnaire = JsonConvert.DeserializeObject<Questionnaire>(File.ReadAllText(path));
            questionnaire.ProjectId = Path.GetFileNameWithoutExtension(path);
            questionnaire.FilePath = path;
            questionnaire.SurveyInfo = questionnaire.SurveyInfo ?? new SelfCompletionSurveyInfo();
            return questionnaire;
        }
    }

    /// <summary>
    /// Type is one of single, multi, open, numeric, info, grid, image, audio, video, barcode,
    /// geolocation, script: no question but JavaScript (Script) run where it stands, e.g.
    /// f("q3").set(f("q1").get()), or loop: its Questions asked once for each of its Answers.
    /// Answers are the choices (columns of a grid), Rows the grid's rows. Condition asks the
    /// question only when it holds, e.g. "q1 = 1" (answer 1 of q1 chosen). A numeric answer must
    /// be a number. An audio or video question's recorder stops at MaxDurationInSeconds and marks
    /// MinDurationInSeconds as its goal (left out: 2 and 30, the app's own defaults for a recording).
    /// </summary>
    public class QuestionnaireQuestion
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public List<string> Answers { get; set; } = new List<string>();
        public List<string> Rows { get; set; } = new List<string>();
        public bool Required { get; set; }
        public string Condition { get; set; }
        public string Script { get; set; }
        public int MinDurationInSeconds { get; set; } = 2;
        public int MaxDurationInSeconds { get; set; } = 30;
        public List<QuestionnaireQuestion> Questions { get; set; } = new List<QuestionnaireQuestion>();
    }

    /// <summary>
    /// A quota on one answer of a question: once Limit completes gave that answer, the next
    /// respondent who gives it ends as quota full right after the question.
    /// </summary>
    public class QuestionnaireQuota
    {
        public string Name { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public int Limit { get; set; }
    }

    /// <summary>
    /// A language the survey is also offered in (Id as in the language table, e.g. 7 for German):
    /// Questions holds each question's Id with its Title, Answers and Rows in that language.
    /// </summary>
    public class QuestionnaireLanguage
    {
        public int Id { get; set; }
        public List<QuestionnaireQuestion> Questions { get; set; } = new List<QuestionnaireQuestion>();
    }
}
