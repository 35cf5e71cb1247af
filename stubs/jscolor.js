// Stand-in for jscolor, the colour picker library the appearance window binds with jscolor.bind()
// over inputs of class "color {hash:true,caps:false,...}" (its 1.x API, which no registry here
// serves). The browser's own colour input does the picking: a click on the field opens it, and
// the chosen colour is written into the field as the options say ("#" with hash, capitals with
// caps), between a focus and a blur, so that the field's own handlers see the change. The field
// shows its colour as its background. Loaded by core.aspx as assets/js/jscolor.js.
var jscolor = {
  bind: function () {
    var fields = document.querySelectorAll('input.color');
    for (var i = 0; i < fields.length; i++) if (!fields[i].jscolorPicker) jscolor.attach(fields[i]);
  },
  attach: function (field) {
    var options = {}, found = /\{([^}]*)\}/.exec(field.className), picker = document.createElement('input');
    (found ? found[1].split(',') : []).forEach(function (pair) {
      var kv = pair.split(':');
      if (kv.length == 2) options[kv[0].trim()] = kv[1].trim() == 'true';
    });
    picker.type = 'color';
    picker.style.cssText = 'position:absolute;width:0;height:0;opacity:0;border:0;padding:0';
    field.parentNode.insertBefore(picker, field.nextSibling);
    field.jscolorPicker = picker;
    field.addEventListener('click', function () {
      if (/^#?[0-9a-f]{6}$/i.test(field.value)) picker.value = '#' + field.value.replace('#', '');
      picker.click();
    });
    picker.addEventListener('change', function () {
      var value = picker.value.substring(1);
      field.focus();
      field.value = (options.hash ? '#' : '') + (options.caps ? value.toUpperCase() : value.toLowerCase());
      jscolor.paint(field);
      field.blur();
    });
    field.addEventListener('input', function () { jscolor.paint(field); });
  },
  paint: function (field) {
    if (/^#?[0-9a-f]{6}$/i.test(field.value)) field.style.backgroundColor = '#' + field.value.replace('#', '');
  }
};
