namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	/// <summary>
	/// Kind of a questionnaire node, kept on statements and question models. The responsive
	/// templates compare its name, so the short names come first; the longer names the v1
	/// renderers use stand for the same values.
	/// </summary>
	public enum QuestionnaireNodeType
	{
		NoQuestionType,

		Single,

		Multi,

		Grid,

		Open,

		Numeric,

		Date,

		Email,

		Info,

		Ranking,

		OpenTextList,

		NumericList,

		Geolocation,

		Grid3D,

		ImageUpload,

		VideoUpload,

		AudioUpload,

		Login,

		CodeCapture,

		Radio,

		Check,

		DropDown,

		SingleQuestion = Single,

		MultiQuestion = Multi,

		GridQuestion = Grid,

		OpenQuestion = Open,

		NumericQuestion = Numeric,

		DateQuestion = Date,

		EmailQuestion = Email,

		InformationQuestion = Info,

		RankingQuestion = Ranking,

		GeolocationQuestion = Geolocation,

		QBGeoLocation = Geolocation,

		Grid3DQuestion = Grid3D,

		ImageUploadQuestion = ImageUpload,

		VideoUploadQuestion = VideoUpload,

		AudioUploadQuestion = AudioUpload,

		LoginQuestion = Login,

		CodeCaptureQuestion = CodeCapture
	}
}
