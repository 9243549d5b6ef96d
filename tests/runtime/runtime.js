// Loads the quiz runtime scripts (002_Qmake/runtime/scripts) into one context, as a page does,
// with the {KEY} placeholders filled like QmakeGenerator does.
const fs = require('fs');
const path = require('path');
const vm = require('vm');

const SCRIPTS = path.join(__dirname, '..', '..', '002_Qmake', 'runtime', 'scripts');

const DEFAULTS = {
    QUIZ_NUM_OF_QUESTIONS: '3', QUIZ_NOT_VALUATED_QST_ARRAY: '[1,1,1]', QUIZ_MAX_TIME: '0', QUIZ_MAX_MARK: '10',
    QUIZ_MIN_MARK: '0', QUIZ_ROUND_MARK: '1', QUIZ_COMPUTE_MARK_FN_TYPE: 'QMAKE_COMPUTE_MARK_BASIC',
    QUIZ_REPORT_NOTATION: 'QMAKE_REPNOT_SIMPLE', QUIZ_REPORT_NUM_COLUMNS: '1', QUIZ_MAX_NUM_RETAKE: '0',
    QUIZ_UPPER_MARK_FOR_RETAKE: '6', TEXT_QUIZ_KEYWORD: 'Qz7kP2mW9xL4tR8v', JAVASCRIPT_CUSTOMCOMPUTEFINALMARK: '',
};

// more: other scripts of the page and the browser's globals they use (window, $, fetch, ...)
function load(values, more) {
    values = Object.assign({}, DEFAULTS, values);
    more = more || {};
    const context = vm.createContext(Object.assign({ atob, TextEncoder, TextDecoder, console }, more.globals));
    for (const name of ['definitions', 'utility', 'security', 'valuation', 'engine'].concat(more.scripts || [])) {
        const text = fs.readFileSync(path.join(SCRIPTS, name + '.js'), 'utf8')
            .replace(/\{([A-Z_]+)\}/g, (m, key) => key in values ? values[key] : /^(QUIZ_[A-Z_]+)$/.test(key) ? 'false' : '');
        vm.runInContext(text, context, { filename: name + '.js' });
    }
    return context;
}

module.exports = { load };
