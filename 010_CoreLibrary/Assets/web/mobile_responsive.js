// Stands in for the mobile engine's page script, which the project does not hold (the mobile engine links
// it as mobile_responsive.js); written here from the pages and the mobile:// urls the engine handles.
// The app's part of the responsive pages in its WebView. The page asks the app for a photo, a
// recording, a scanned code or the location by loading a mobile:// url, which the app's
// WebViewClient hands to the survey engine; the app answers by calling the functions below.
(function (window, document) {
    'use strict';

    function each(list, action) {
        for (var i = 0; i < list.length; i++) {
            action(list[i], i);
        }
    }

    function load(url) {
        window.location.href = url;
    }

    function onTap(element, action) {
        if (element) {
            element.addEventListener('click', action, false);
        }
    }

    function setUploadedMedia(questionId, mediaId, filePath, length) {
        window.Lormenia.values[questionId] = mediaId;
        var player = document.querySelector('#' + questionId + ' audio, #' + questionId + ' video');
        if (player) {
            player.setAttribute('src', filePath);
        }
        var label = document.querySelector('#' + questionId + ' .cf-audio-preview__duration-label, #' + questionId + ' .cf-video-preview__duration-label');
        if (label) {
            label.textContent = length;
        }
    }

    window.__NavigateBack = function () {
        window.Lormenia.navigate('__bck');
    };

    window.__NavigateForward = function () {
        window.Lormenia.navigate('__fwd');
    };

    // The next page comes in that language.
    window.__ChangeLanguage = function (languageId) {
        document.querySelector('#page_form input[name=l]').value = languageId;
    };

    window.__GetGeolocationPosition = function (questionId) {
        load('mobile://geo?qid=' + encodeURIComponent(questionId));
    };

    window.__SetGeolocationQuestion = function (questionId, latitude, longitude) {
        window.Lormenia.values[questionId] = latitude + ' ' + longitude;
    };

    window.__SetUploadedImage = function (questionId, imageId, imagePath) {
        window.Lormenia.values[questionId] = imageId;
    };

    window.__SetUploadedAudio = function (questionId, uploadId, filePath, length) {
        setUploadedMedia(questionId, uploadId, filePath, length);
    };

    window.__SetUploadedVideo = function (questionId, uploadId, filePath, length) {
        setUploadedMedia(questionId, uploadId, filePath, length);
    };

    window.__SetCapturedCode = function (questionId, capturedCode) {
        document.getElementById(questionId + '_input').value = capturedCode;
    };

    // The page's audio and video play in the app's player, once they have a file (a recording
    // made on the page gets its file then).
    window.__processMediaTags = function (platform, appUri) {
        each(document.querySelectorAll('audio, video'), function (media) {
            onTap(media, function () {
                if (media.getAttribute('src')) {
                    load('mobile://play?' + media.tagName.toLowerCase() + '=' + encodeURIComponent(media.getAttribute('src')) + '&externalApp=false');
                }
            });
        });
    };

    document.addEventListener('DOMContentLoaded', function () {
        each(window.Lormenia ? window.Lormenia.questions : [], function (question) {
            var element = document.getElementById(question.questionId);
            var upload = 'mobile://upload?qid=' + encodeURIComponent(question.questionId);
            if (question.nodeType === 'ImageUpload') {
                onTap(element.querySelector('.cf-image-upload-answer__upload-button'), function () {
                    load(upload + '&type=image&cameraOnly=' + question.cameraOnly);
                });
            } else if (question.nodeType === 'AudioUpload' || question.nodeType === 'VideoUpload') {
                onTap(element.querySelector('.cf-media-upload__upload-button'), function () {
                    load(upload + (question.nodeType === 'AudioUpload' ? '&type=audio' : '&type=video') + '&minDurationInSeconds=' + question.minDurationInSeconds + '&maxDurationInSeconds=' + question.maxDurationInSeconds);
                });
            } else if (question.nodeType === 'CodeCaptureQuestion') {
                onTap(element.querySelector('.cf-code-capture__capture-button'), function () {
                    load('mobile://codecapture?qid=' + encodeURIComponent(question.questionId));
                });
            } else if (question.nodeType === 'Geolocation') {
                window.__GetGeolocationPosition(question.questionId);
            }
        });
        load('mobile://domready');
    }, false);
})(window, document);
