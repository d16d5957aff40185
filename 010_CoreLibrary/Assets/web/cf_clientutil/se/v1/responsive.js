// Stands in for the survey engine's client script of its responsive pages, which the project does not
// hold (the page links it as /cf_clientutil/se/v1/responsive.js); written here from the pages it runs on.
// The page script of the responsive pages, in its plainest working form. The engine renders each
// question's answers as elements with ARIA roles and hands the question models to cfApi; this
// script lets the respondent pick answers, and the page's Next and Back buttons send the page's
// form with the hidden fields and the answers under the field names the engine reads.
(function (window, document) {
    'use strict';

    function each(list, action) {
        for (var i = 0; i < list.length; i++) {
            action(list[i], i);
        }
    }

    function isChecked(element) {
        return element.getAttribute('aria-checked') === 'true';
    }

    function setChecked(element, checked, selectedClass) {
        element.setAttribute('aria-checked', checked ? 'true' : 'false');
        if (checked) {
            element.classList.add(selectedClass);
        } else {
            element.classList.remove(selectedClass);
        }
    }

    function onTap(element, action) {
        if (element) {
            element.addEventListener('click', action, false);
        }
    }

    // Answers of which one at most is picked: a single question's list or a row of a grid.
    function pickOne(items, selectedClass) {
        each(items, function (item, i) {
            onTap(item, function () {
                each(items, function (other, j) {
                    setChecked(other, j === i, selectedClass);
                });
            });
        });
    }

    function pickedCode(items, answers) {
        var code = null;
        each(items, function (item, i) {
            if (isChecked(item)) {
                code = answers[i].code;
            }
        });
        return code;
    }

    function CfApi(questions, settings) {
        var api = this;
        this.questions = questions;
        this.settings = settings;
        // Answers the page keeps outside its fields (media ids, locations), by question id.
        this.values = {};
        this.pageView = {
            init: function () {
                api.init();
            }
        };
    }

    CfApi.prototype.init = function () {
        var api = this;
        each(this.questions, function (question) {
            var element = document.getElementById(question.questionId);
            if (question.nodeType === 'Single') {
                pickOne(element.querySelectorAll('.cf-single-answer'), 'cf-single-answer--selected');
            } else if (question.nodeType === 'Multi') {
                each(element.querySelectorAll('.cf-multi-answer'), function (item) {
                    onTap(item, function () {
                        setChecked(item, !isChecked(item), 'cf-multi-answer--selected');
                    });
                });
            } else if (question.nodeType === 'Grid') {
                each(element.querySelectorAll('.cf-grid-answer__scale'), function (row) {
                    pickOne(row.querySelectorAll('.cf-grid-answer__scale-item'), 'cf-grid-answer__scale-item--selected');
                });
            }
            api.values[question.questionId] = question.imageId || question.audioId || question.videoId || question.value;
        });
        onTap(document.querySelector('.cf-navigation-next'), function () {
            api.navigate('__fwd');
        });
        onTap(document.querySelector('.cf-navigation-back'), function () {
            api.navigate('__bck');
        });
    };

    // The answers of the page's questions as field name and value pairs.
    CfApi.prototype.answers = function () {
        var api = this;
        var answers = [];
        each(this.questions, function (question) {
            var element = document.getElementById(question.questionId);
            var input = document.getElementById(question.questionId + '_input');
            if (question.nodeType === 'Single') {
                answers.push([question.questionId, pickedCode(element.querySelectorAll('.cf-single-answer'), question.answers)]);
            } else if (question.nodeType === 'Multi') {
                each(element.querySelectorAll('.cf-multi-answer'), function (item, i) {
                    answers.push([question.answers[i].fieldName, isChecked(item) ? '1' : null]);
                });
            } else if (question.nodeType === 'Grid') {
                each(element.querySelectorAll('.cf-grid-answer__scale'), function (row, i) {
                    answers.push([question.answers[i].fieldName, pickedCode(row.querySelectorAll('.cf-grid-answer__scale-item'), question.scales)]);
                });
            } else if (input && input.type !== 'file') {
                answers.push([question.questionId, input.value]);
            } else {
                answers.push([question.questionId, api.values[question.questionId]]);
            }
        });
        return answers;
    };

    // Sends the page's GET form with the answers and the button pressed, as the form itself would.
    CfApi.prototype.navigate = function (button) {
        var form = document.getElementById('page_form');
        var query = [];
        function add(name, value) {
            query.push(encodeURIComponent(name) + '=' + encodeURIComponent(value));
        }
        each(form.querySelectorAll('input[type=hidden]'), function (field) {
            add(field.name, field.value);
        });
        each(this.answers(), function (answer) {
            if (answer[1] !== null && answer[1] !== undefined && answer[1] !== '') {
                add(answer[0], answer[1]);
            }
        });
        add(button, '1');
        window.location.href = form.getAttribute('action') + '?' + query.join('&');
    };

    window.cfApi = CfApi;
})(window, document);
