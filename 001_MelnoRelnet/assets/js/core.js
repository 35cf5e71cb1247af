// The console's script: loads the printer/queue tree, the job list, the details and the popups
// from AsyncCT.ashx, and sends the button functions. Only what the page and the server-built
// HTML call, each doing the plain thing.
var gCur = { printer: 0, queue: 0, job: 0 };
var gLastList = 'nojobs';

function asyncUrl(params) {
  var q = [];
  for (var k in params) q.push(encodeURIComponent(k) + '=' + encodeURIComponent(params[k]));
  return 'AsyncCT.ashx?' + q.join('&');
}
function ajax(params, done) {
  var x = new XMLHttpRequest();
  params.CURPRIID = params.CURPRIID || gCur.printer;
  params.CURQUEID = params.CURQUEID || gCur.queue;
  params.CURJOBID = params.CURJOBID || gCur.job;
  x.open('GET', asyncUrl(params));
  x.onload = function () { if (done) done(x.responseText); };
  x.send();
}
// Puts HTML into an element and runs the scripts it carries.
function setHtml(id, html) {
  var el = document.getElementById(id);
  if (!el) return;
  el.innerHTML = html;
  var scripts = el.getElementsByTagName('script');
  for (var i = 0; i < scripts.length; i++) eval(scripts[i].text);
}
document.setStyleSheetByTitle = function (title, css) {
  var styles = document.getElementsByTagName('style');
  for (var i = 0; i < styles.length; i++) if (styles[i].title == title) styles[i].textContent = css;
};
function loadTree(mode, printerId) {
  ajax({ REQTYPE: 'rebuildQueueView', REQPARAM1: mode || 'refresh', REQPARAM2: printerId || '' },
       function (t) { setHtml('printerQueueTree', t); });
}
function loadJobList(extra) {
  var params = { REQTYPE: gLastList };
  for (var k in extra || {}) params[k] = extra[k];
  ajax(params, function (t) { setHtml('jobList', t); });
}
function loadDetails(tab) {
  ajax({ REQTYPE: 'jobdetails', REQPARAM1: tab || 'details' }, function (t) { setHtml('detailPane', t); });
}
function onActivatableClick(el) {
  if (!el) return;
  var sel = document.querySelectorAll('.selected');
  for (var i = 0; i < sel.length; i++) sel[i].className = sel[i].className.replace(' selected', '');
  el.className += ' selected';
  var jobId = el.getAttribute('jobid'), queueId = el.getAttribute('queueid'), printerId = el.getAttribute('printerid');
  if (jobId) { gCur.job = jobId; }
  else if (queueId) { gCur = { printer: printerId, queue: queueId, job: 0 }; gLastList = 'queuejobs'; loadJobList(); }
  else if (printerId) {
    gCur = { printer: printerId, queue: 0, job: 0 }; gLastList = 'printerjobs'; loadJobList();
    if (el.className.indexOf('treeExpandable') >= 0) loadTree(el.className.indexOf('expanded') >= 0 ? 'collapsePrinter' : 'expandPrinter', printerId);
  }
  ajax({ REQTYPE: 'setSelectedObject' }, function (t) { setHtml('controlButtons', t); });
  loadDetails();
}
function updateControlButtons(info, replace) {
  var box = document.getElementById('controlButtons');
  if (!box || !info) return;
  var html = '';
  for (var fxn in info.enabledInfo) {
    if (!info.enabledInfo[fxn]) continue;
    html += '<button onclick="onControlButtonClick(this,\'' + fxn + '\')" title="' + ((info.tooltipText || {})[fxn] || '') + '">' + fxn.replace('fxn', '') + '</button>';
  }
  box.innerHTML = html;
}
var ContextMenu = { items: null, update: function (info) { this.items = info; } };
function selectedJobIds() {
  var ids = [], boxes = document.querySelectorAll('#jobList input[type=checkbox]:checked');
  for (var i = 0; i < boxes.length; i++) ids.push(boxes[i].id.replace('checkBox_', ''));
  if (ids.length == 0 && gCur.job) ids.push('jobBox_' + gCur.job);
  return ids.join(',');
}
function onControlButtonClick(el, fxn, args) {
  if (args && args.jobid) gCur.job = args.jobid;
  var windows = { fxnShowLog: 'preflightWin', fxnSoftproofLog: 'softproofLog', fxnCertifcationLog: 'certifiedWin',
                  fxnNewJob: 'uploadWin', fxnEdit: 'settingsWin', fxnAppearance: 'appearanceWin' };
  if (windows[fxn]) { openWindow(windows[fxn], gCur.job); return; }
  if (fxn == 'fxnShowJobPreview') { openExtraWindow(gJobDetailUrl + '?CURJOBID=' + gCur.job); return; }
  ajax({ REQTYPE: 'doJQPContextFunc', REQPARAM1: fxn, SELIDS: selectedJobIds() }, function (t) {
    if (t.indexOf('RPC-SUCCESS') < 0 && t) alert(t);
    loadTree('refresh'); loadJobList();
  });
}
function openWindow(kind, jobId, view) {
  ajax({ REQTYPE: 'getWindowContent', REQPARAM1: kind, REQPARAM2: jobId || '', REQPARAM3: view || '' }, function (t) {
    var w = document.getElementById('popupWindow');
    if (!w) return;
    w.style.display = 'block';
    setHtml('popupWindow', t);
  });
}
function dismissWindow() { var w = document.getElementById('popupWindow'); if (w) { w.style.display = 'none'; w.innerHTML = ''; } }
function endModalDialog() { dismissWindow(); }
function openExtraWindow(url) { window.open(url, 'ctw_detail_job', gJobDetailFeatures || ''); }
function sorterHandler(el, col) { loadJobList({ SORTBYCOL: col }); }
function changeCopyCount(jobId, dir) { ajax({ REQTYPE: 'changeCopyCount', REQPARAM1: jobId, REQPARAM2: dir }, function () { loadJobList(); }); }
function toggleCheckBox(el, ev) { if (ev) ev.stopPropagation(); }
function changeCertificationTab(el, tab) { openWindow('certifiedWin', gCur.job, tab); }
function doSearch(pattern) { gLastList = 'doSearch'; loadJobList({ REQPARAM1: pattern }); }
function onPrinterSelectorChange(sel) {
  ajax({ REQTYPE: 'getQueuesForPrinter', REQPARAM1: sel.value }, function (t) { var q = document.getElementById('queueId'); if (q) q.innerHTML = t; });
}
function onQueueSelectorChange(sel) {
  ajax({ REQTYPE: 'getParamsForQueue', REQPARAM1: sel.value }, function (t) { setHtml('setwinParams', t); });
  var h = document.getElementsByName('CURQUEID'); for (var i = 0; i < h.length; i++) h[i].value = sel.value;
}
var MovableFrames = { startMoving: function () {}, startResizing: function () {} };
document.addEventListener('click', function (ev) {
  var el = ev.target;
  while (el && el.className !== undefined && (' ' + el.className + ' ').indexOf(' objActivatable ') < 0) el = el.parentNode;
  if (el && el.getAttribute && el.className !== undefined) onActivatableClick(el);
});
document.addEventListener('dblclick', function (ev) {
  var el = ev.target;
  while (el && el.getAttribute && !el.getAttribute('jobid')) el = el.parentNode;
  if (el && el.getAttribute) openExtraWindow(gJobDetailUrl + '?CURJOBID=' + el.getAttribute('jobid'));
});
window.addEventListener('load', function () { if (document.getElementById('printerQueueTree')) loadTree('init'); });
// The few Prototype.js helpers the server-built HTML calls.
function $(el) { return typeof el == 'string' ? document.getElementById(el) : el; }
function $$(selector) {
  var list = Array.prototype.slice.call(document.querySelectorAll(selector));
  list.invoke = function (method, arg) { this.forEach(function (e) { e[method](arg); }); };
  return list;
}
Element.prototype.addClassName = function (c) { this.classList.add(c); return this; };
Element.prototype.removeClassName = function (c) { this.classList.remove(c); return this; };
Element.prototype.up = function (selector) { return this.parentNode && this.parentNode.closest ? this.parentNode.closest(selector) : null; };
var Event = window.Event || {};
Event.stop = function (ev) { if (ev) { ev.preventDefault(); ev.stopPropagation(); } };
String.prototype.unescapeHTMLwithControlChars = function () {
  var t = document.createElement('textarea'); t.innerHTML = this; return t.value;
};
function $Fset(id, value) { var e = document.getElementById(id) || document.getElementsByName(id)[0]; if (e) e.value = value; }
