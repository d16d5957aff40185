/*
 * Gives fragments a presenter of type T that lives with the fragment. The presenter is built in
 * OnCreate and hooked to the message system once the content view is created. It is unhooked in
 * OnDestroyView before the base teardown runs.
 */
using Android.OS;
using CoreLibrary.App.Presenters;

namespace com.lormenia.selfcompapp.fragments
{
    public abstract class BasePresenterFragment<T> : BaseFragment where T : BasePresenter
    {
        private T _presenter;
        protected T Presenter
        {
            get
            {
                return _presenter;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // T needs a public parameterless constructor; until OnCreate runs, Presenter is null.
            _presenter = (T)System.Activator.CreateInstance(typeof(T));
        }

        protected override void OnCreateContentView()
        {
            base.OnCreateContentView();
            _presenter.RegisterMessageSystem();
        }

        public override void OnDestroyView()
        {
            _presenter.UnregisterMessageSystem();
            base.OnDestroyView();
        }
    }
}
